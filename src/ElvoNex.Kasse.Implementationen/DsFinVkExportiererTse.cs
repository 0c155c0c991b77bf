using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererTse : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer =
              "DSFinV-K: Fehler beim Erstellen der Exportdateien für die TSE.";
        private readonly IDsFinVkExportMapperTse _DsFinVkExportMapperTse;

        private IDbZugriff _DbZugriff;
        public DsFinVkExportiererTse() : this(new DsFinVkExportMapperTse())
        {
        }

        public DsFinVkExportiererTse(IDsFinVkExportMapperTse dsFinVkExportMapperTse)
        {
            _DsFinVkExportMapperTse = dsFinVkExportMapperTse;
        }

        /// <summary>Die Zahl der Zertifikatsspalten der tse.csv des letzten Exports (für die index.xml).</summary>
        public int AnzahlSpaltenMax
        {
            get { return _DsFinVkExportMapperTse.AnzahlSpaltenMax; }
        }

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            _Initialisiere();
        }

        public FehlerObjekt Exportiere(IDsFinVkParameter exportParameter, 
            string tabellenname)
        {
            try
            {
                return _DsFinVkExportMapperTse.ErmittleUndSchreibeDaten(exportParameter, 
                    tabellenname);
            }
            catch (Exception ex)
            {
                LogSchreiber.Schreibe(_FehlermeldungExportierer + " " + ex.Message);
                return new FehlerObjekt(ex.Message, _FehlermeldungExportierer);
            }
        }

        private void _Initialisiere()
        {
            if (_DsFinVkExportMapperTse != null)
            {
                _DsFinVkExportMapperTse.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
