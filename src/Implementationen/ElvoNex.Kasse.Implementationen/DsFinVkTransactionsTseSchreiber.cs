/*
 * Writes the transactions_tse.csv file of the DSFinV-K export. It joins a
 * DsFinVkTransactionsTseCsvWandler, which turns export objects into CSV models, with a
 * DsFinVkTransactionsTseSatzErsteller, which turns each model into a line. CsvExportSchreiberBasis
 * does the writing. InitialisiereCsvExport sets up the target file, decimal separator and encoding
 * for the base.
 */
using System.IO;
using System.Text;
using Implementationen;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkTransactionsTseSchreiber
        : CsvExportSchreiberBasis<DsFinVkExportTransaktionenTse, DsFinVkTransactionsTseCsv>,
          IDsFinVkExportSchreiberTransactionsTse
    {
        private const string _Dateiname = "transactions_tse.csv";

        public DsFinVkTransactionsTseSchreiber()
            : this(new DsFinVkTransactionsTseCsvWandler(), new DsFinVkTransactionsTseSatzErsteller())
        {
        }

        public DsFinVkTransactionsTseSchreiber(
            ICsvWandler<DsFinVkExportTransaktionenTse, DsFinVkTransactionsTseCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkTransactionsTseCsv> csvExportSatzErsteller)
            : base(csvExportWandler, csvExportSatzErsteller)
        {
        }

        /// <summary>
        /// Lets the directory, file, writer and zip helpers be injected in addition to the
        /// converter and row builder.
        /// </summary>
        public DsFinVkTransactionsTseSchreiber(
            ICsvWandler<DsFinVkExportTransaktionenTse, DsFinVkTransactionsTseCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkTransactionsTseCsv> csvExportSatzErsteller,
            IVerzeichnisBasisOperationen verzeichnisBasisOperationen,
            IDateiBasisOperationen dateiBasisOperationen,
            IDateiSchreiber dateiSchreiber,
            IDateiZipper dateiZipper)
            : base(csvExportWandler, csvExportSatzErsteller,
                    verzeichnisBasisOperationen, dateiBasisOperationen, dateiSchreiber, dateiZipper)
        {
        }

        public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen, Encoding encoding)
        {
            // The target is pfad combined with transactions_tse.csv, prepared through a temporary
            // directory by the base. The decimal separator and encoding are then handed to the
            // base as given.
            base.BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            base.SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            base.SetzeEncoding(encoding);
        }
    }
}
