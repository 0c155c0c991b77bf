/*
 * Writes transactions_vat.csv, where each line holds a register id, creation date, ZNr, receipt
 * id, VAT key and the gross, net and tax amounts. DsFinVkTransactionsVatCsvWandler copies a
 * DsFinVkExportBonkopfUst record onto a DsFinVkTransactionsVatCsv object.
 * DsFinVkTransactionsVatSatzErsteller renders that object as eight semicolon-separated fields.
 * DsFinVkTransactionsVatSchreiber ties both to the CSV base class and sets the path, decimal
 * separator and encoding in InitialisiereCsvExport.
 */
using System.Globalization;
using System.IO;
using System.Text;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;
using Implementationen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkTransactionsVatSchreiber : 
        CsvExportSchreiberBasis<DsFinVkExportBonkopfUst, DsFinVkTransactionsVatCsv>,
        IDsFinVkExportSchreiberTransactionsVat
    {
        /// <summary>
        /// Joined to the target folder in InitialisiereCsvExport.
        /// </summary>
        private const string _Dateiname = "transactions_vat.csv";

        /// <summary>
        /// The default constructor uses the converter and line builder from this file. The
        /// overloads inject them, and the longest one also injects the file, directory, writer and
        /// zip operations passed to the base class.
        /// </summary>
        public DsFinVkTransactionsVatSchreiber() : this(new DsFinVkTransactionsVatCsvWandler(),
            new DsFinVkTransactionsVatSatzErsteller())
        {
        }

        public DsFinVkTransactionsVatSchreiber(
            ICsvWandler<DsFinVkExportBonkopfUst, DsFinVkTransactionsVatCsv> csvExportWandler, 
            ICsvExportSatzErsteller<DsFinVkTransactionsVatCsv> csvExportSatzErsteller) 
            : base(csvExportWandler, csvExportSatzErsteller)
        {
        }

        public DsFinVkTransactionsVatSchreiber(
            ICsvWandler<DsFinVkExportBonkopfUst, DsFinVkTransactionsVatCsv> csvExportWandler, 
            ICsvExportSatzErsteller<DsFinVkTransactionsVatCsv> csvExportSatzErsteller, 
            IVerzeichnisBasisOperationen verzeichnisBasisOperationen, 
            IDateiBasisOperationen dateiBasisOperationen,
            IDateiSchreiber dateiSchreiber, IDateiZipper dateiZipper) 
            : base(csvExportWandler, csvExportSatzErsteller, verzeichnisBasisOperationen, 
                dateiBasisOperationen, dateiSchreiber, dateiZipper)
        {
        }

        #region Implementierung IDsFinVkExportSchreiberTransactionsVat

        public void InitialisiereCsvExport(
            string pfad, string dezimalTrennzeichen, Encoding encoding)
        {
            // The target path goes first, then the separator, then the encoding, each handed
            // straight to the base class.
            BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            SetzeEncoding(encoding);
        }
        #endregion
    }

    public class DsFinVkTransactionsVatSatzErsteller : 
        CsvExportSatzErstellerBasis<DsFinVkTransactionsVatCsv>
    {
        /// <summary>
        /// Eight placeholders in the same order as the arguments in ErstelleZeileAus.
        /// </summary>
        private const string _CsvZeile = "{0};{1};{2};{3};{4};{5};{6};{7}";

        public DsFinVkTransactionsVatSatzErsteller()
        {
            // The default number format uses a point as decimal separator and a comma for
            // grouping, independent of the current culture.
            _NumberFormat = new NumberFormatInfo()
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ",",
            };
        }

        public override string ErstelleZeileAus(DsFinVkTransactionsVatCsv exportCsv)
        {
            // Null is replaced by an empty CSV object, so a line of default values is returned
            // instead of an exception.
            if (exportCsv == null)
            {
                exportCsv = new DsFinVkTransactionsVatCsv();
            }

            return string.Format(_CsvZeile,
                _FormatiereString(exportCsv.ZKasseId),
                _FormatiereString(exportCsv.ZErstellung),
                _FormatiereInt(exportCsv.ZNr),
                _FormatiereString(exportCsv.BonId),
                _FormatiereInt(exportCsv.UstSchluessel),
                _FormatiereDecimal(exportCsv.BonBrutto),
                _FormatiereDecimal(exportCsv.BonNetto),
                _FormatiereDecimal(exportCsv.BonUst));
        }
    }

    public class DsFinVkTransactionsVatCsvWandler : 
        CsvWandlerBasis<DsFinVkExportBonkopfUst, DsFinVkTransactionsVatCsv>
    {
        protected override DsFinVkTransactionsVatCsv _Wandle(DsFinVkExportBonkopfUst export)
        {
            // Null input yields an empty CSV object rather than failing when the fields are read.
            if (export == null)
            {
                return new DsFinVkTransactionsVatCsv();
            }

            // The amounts are copied as given. Tax is not recalculated from gross and net here,
            // unlike in the item amounts converter.
            return new DsFinVkTransactionsVatCsv
            {
                ZKasseId = export.KassenId,
                ZErstellung = export.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
                ZNr = export.Keykast,
                BonId = export.BonNr,
                UstSchluessel = export.UstId,
                BonBrutto = export.BetragBrutto,
                BonNetto = export.BetragNetto,
                BonUst = export.BetragUst
            };
        }
    }
}
