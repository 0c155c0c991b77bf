/*
 * Exports the TSE data like any other mapper exporter, under the error text "die TSE". It also
 * exposes the mapper's AnzahlSpaltenMax, so that DsFinVkExportErsteller can pass the column count
 * of the tse.csv just written on to the index.xml.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererTse : DsFinVkExportiererFuerMapper<DsFinVkExportTse>
    {
        /// <summary>
        /// Stored here as well, because the base class holds the mapper only as IDatenMapper, which
        /// has no AnzahlSpaltenMax.
        /// </summary>
        private readonly IDsFinVkExportMapperTse _DsFinVkExportMapperTse;

        public DsFinVkExportiererTse() : this(new DsFinVkExportMapperTse())
        {
        }

        public DsFinVkExportiererTse(IDsFinVkExportMapperTse dsFinVkExportMapperTse)
            : base(dsFinVkExportMapperTse, dsFinVkExportMapperTse.ErmittleUndSchreibeDaten, "die TSE")
        {
            _DsFinVkExportMapperTse = dsFinVkExportMapperTse;
        }

        /// <summary>Die Zahl der Zertifikatsspalten der tse.csv des letzten Exports (für die index.xml).</summary>
        public int AnzahlSpaltenMax
        {
            get { return _DsFinVkExportMapperTse.AnzahlSpaltenMax; }
        }
    }
}
