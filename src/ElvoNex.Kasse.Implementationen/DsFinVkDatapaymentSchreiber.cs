/*
 * Writes payment rows to datapayment.csv. DsFinVkDatapaymentSchreiber ties a converter and a line
 * builder to the CSV base class, and InitialisiereCsvExport passes it the target path, the decimal
 * separator and the encoding. For each DsFinVkExportDatapayment record,
 * DsFinVkDatapaymentCsvWandler fills a flat DsFinVkDatapaymentCsv object.
 * DsFinVkDatapaymentSatzErsteller then renders that object as one line of nine semicolon-separated
 * fields.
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
    public class DsFinVkDatapaymentSchreiber :
        CsvExportSchreiberBasis<DsFinVkExportDatapayment, DsFinVkDatapaymentCsv>,
        IDsFinVkExportSchreiberDatapayment
    {
        /// <summary>
        /// Fixed file name that InitialisiereCsvExport joins to the folder it is given.
        /// </summary>
        private const string _Dateiname = "datapayment.csv";

        /// <summary>
        /// The default constructor wires in the converter and line builder from this file. The
        /// other constructors inject them, and the longest one also injects the directory, file,
        /// writer and zip operations that go on to the base class.
        /// </summary>
        public DsFinVkDatapaymentSchreiber() : this(new DsFinVkDatapaymentCsvWandler(), 
            new DsFinVkDatapaymentSatzErsteller())
        {
        }

        public DsFinVkDatapaymentSchreiber(ICsvWandler<DsFinVkExportDatapayment, DsFinVkDatapaymentCsv> exportWandler,
            ICsvExportSatzErsteller<DsFinVkDatapaymentCsv> csvExportSatzErsteller) 
            : base(exportWandler, csvExportSatzErsteller)
        {
        }

        public DsFinVkDatapaymentSchreiber(ICsvWandler<DsFinVkExportDatapayment, DsFinVkDatapaymentCsv> exportWandler, 
            ICsvExportSatzErsteller<DsFinVkDatapaymentCsv> csvExportSatzErsteller, 
            IVerzeichnisBasisOperationen verzeichnisBasisOperationen, 
            IDateiBasisOperationen dateiBasisOperationen, 
            IDateiSchreiber dateiSchreiber, IDateiZipper dateiZipper) 
            : base(exportWandler, csvExportSatzErsteller, verzeichnisBasisOperationen, 
                dateiBasisOperationen, dateiSchreiber, dateiZipper)
        {
        }

        #region Implementierung IDsFinVkExportSchreiberDatapayment

        public void InitialisiereCsvExport(
            string pfad, string dezimalTrennzeichen, Encoding encoding)
        {
            // Path.Combine joins the folder with the fixed name before the base class gets it. The
            // separator and the encoding are passed on afterwards, each unchanged.
            BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            SetzeEncoding(encoding);
        }
        #endregion
    }

    /// <summary>
    /// Maps an export record field by field onto the CSV object. The creation date becomes text
    /// through DatumAlsStringFuerDsFinVk, and ZNr is taken from Keykast.
    /// </summary>
    public class DsFinVkDatapaymentCsvWandler :
        CsvWandlerBasis<DsFinVkExportDatapayment, DsFinVkDatapaymentCsv>
    {
        protected override DsFinVkDatapaymentCsv _Wandle(DsFinVkExportDatapayment exportDatapaymente)
        {
            return new DsFinVkDatapaymentCsv
            {
                ZKasseId = exportDatapaymente.KassenId,
                ZErstellung = exportDatapaymente.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
                ZNr = exportDatapaymente.Keykast,
                BonId = exportDatapaymente.BonId,
                ZahlartTyp = exportDatapaymente.ZahlartTyp,
                ZahlartName = exportDatapaymente.ZahlartName,
                Waehrungscode = exportDatapaymente.Waehrung,
                BetragFremdwaehrung = exportDatapaymente.BetragZahlwaehrung,
                BetragBasiswaehrung = exportDatapaymente.BetragBasiswaehrung
            };
        }
    }

    public class DsFinVkDatapaymentSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkDatapaymentCsv>
    {
        /// <summary>
        /// Nine placeholders, matching the nine arguments below in order; adding a column means
        /// changing both.
        /// </summary>
        private const string _CsvZeile = "{0};{1};{2};{3};{4};{5};{6};{7};{8}";

        public DsFinVkDatapaymentSatzErsteller()
        {
            // The default number format uses a point as decimal separator and a comma for
            // grouping, so it does not depend on the machine's culture.
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ","
            };
        }

        public override string ErstelleZeileAus(DsFinVkDatapaymentCsv exportCsv)
        {
            // A null record does not throw: an empty CSV object is used instead, so a line of
            // default-formatted values is still returned.
            if (exportCsv == null)
            {
                exportCsv = new DsFinVkDatapaymentCsv();
            }

            return string.Format(_CsvZeile,
                _FormatiereString(exportCsv.ZKasseId),
                _FormatiereString(exportCsv.ZErstellung),
                _FormatiereInt(exportCsv.ZNr),
                _FormatiereString(exportCsv.BonId),
                _FormatiereString(exportCsv.ZahlartTyp),
                _FormatiereString(exportCsv.ZahlartName),
                _FormatiereString(exportCsv.Waehrungscode),
                _FormatiereDecimal(exportCsv.BetragFremdwaehrung),
                _FormatiereDecimal(exportCsv.BetragBasiswaehrung));
        }
    }
}
