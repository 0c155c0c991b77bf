/*
 * Exports TSE records to a file named tse.csv. It pairs the converter that builds row models with
 * the line builder that renders them. The parameterless constructor wires in the default
 * implementations of both. The longest constructor also hands directory, file, writer and zip
 * operations to the base class.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using ElvoNex.Tools.CsvExport;
using Implementationen;
using System.IO;
using System.Text;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkTseSchreiber : CsvExportSchreiberBasis<DsFinVkExportTse, DsFinVkTseCsv>, IDsFinVkExportSchreiberTse
    {
        private const string _Dateiname = "tse.csv";

        public DsFinVkTseSchreiber() : this(new DsFinVkTseCsvWandler(), new DsFinVkTseSatzErsteller()) { }

        public DsFinVkTseSchreiber(ICsvWandler<DsFinVkExportTse, DsFinVkTseCsv> exportWandler, ICsvExportSatzErsteller<DsFinVkTseCsv> csvExportSatzErsteller)
            : base(exportWandler, csvExportSatzErsteller) { }

        public DsFinVkTseSchreiber(ICsvWandler<DsFinVkExportTse, DsFinVkTseCsv> exportWandler, ICsvExportSatzErsteller<DsFinVkTseCsv> csvExportSatzErsteller, IVerzeichnisBasisOperationen verzeichnisBasisOperationen, IDateiBasisOperationen dateiBasisOperationen, IDateiSchreiber dateiSchreiber, IDateiZipper dateiZipper)
            : base(exportWandler, csvExportSatzErsteller, verzeichnisBasisOperationen, dateiBasisOperationen, dateiSchreiber, dateiZipper)
        {

        }

        /// <summary>
        /// Prepares the tse.csv target inside pfad through a temporary directory, then passes the
        /// decimal separator and encoding to the base class.
        /// </summary>
        public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen, Encoding encoding)
        {
            BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            SetzeEncoding(encoding);
        }
    }
}
