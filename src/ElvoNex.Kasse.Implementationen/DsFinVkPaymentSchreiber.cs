/*
 * Writes payment.csv, one line per payment type of a closing, with its type, name and amount. The
 * converter copies the fields and formats the creation date as DSFinV-K text. The line builder
 * joins six fields with semicolons and sets a culture-independent number format for the amount.
 * InitialisiereCsvExport must be called before writing. A null record is not skipped; it is
 * written from an empty DsFinVkPaymentCsv.
 */
using System.Globalization;
using System.IO;
using System.Text;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using ElvoNex.Tools.CsvExport;
using Implementationen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkPaymentSchreiber :
        CsvExportSchreiberBasis<DsFinVkExportZahlart, DsFinVkPaymentCsv>,
        IDsFinVkExportSchreiber<DsFinVkExportZahlart>
    {
        /// <summary>
        /// Fixed file name inside the export path passed to InitialisiereCsvExport.
        /// </summary>
        private const string _Dateiname = "payment.csv";

        public DsFinVkPaymentSchreiber() : this(new DsFinVkPaymentCsvWandler(),
            new DsFinVkPaymentSatzErsteller())
        {
        }

        public DsFinVkPaymentSchreiber(
            ICsvWandler<DsFinVkExportZahlart, DsFinVkPaymentCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkPaymentCsv> csvExportSatzErsteller)
            : base(csvExportWandler, csvExportSatzErsteller)
        {
        }

        #region Implementierung IDsFinVkExportSchreiber

        public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen,
            Encoding encoding)
        {
            // Hands the full target path to the base class before the separator and encoding are
            // set.
            BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            SetzeEncoding(encoding);
        }
        #endregion
    }

    public class DsFinVkPaymentCsvWandler : CsvWandlerBasis<DsFinVkExportZahlart, DsFinVkPaymentCsv>
    {
        protected override DsFinVkPaymentCsv _Wandle(DsFinVkExportZahlart export)
        {
            if (export == null)
            {
                // Returns an empty csv object so the line builder still gets a non-null input.
                return new DsFinVkPaymentCsv();
            }

            return new DsFinVkPaymentCsv
            {
                ZKasseId = export.KassenId,
                ZErstellung = export.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
                ZNr = export.Keykast,
                ZahlartTyp = export.ZahlartTyp,
                ZahlartName = export.ZahlartName,
                ZZahlartBetrag = export.ZahlartBetrag
            };
        }
    }

    public class DsFinVkPaymentSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkPaymentCsv>
    {
        /// <summary>
        /// Six placeholders for the six arguments below; only the last is a decimal.
        /// </summary>
        private const string _CsvZeile = "{0};{1};{2};{3};{4};{5}";

        public DsFinVkPaymentSatzErsteller()
        {
            // Needed for the amount column; the format is fixed rather than taken from the current
            // culture.
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ","
            };
        }

        public override string ErstelleZeileAus(DsFinVkPaymentCsv exportCsv)
        {
            if (exportCsv == null)
            {
                // Unlike lines.csv, null does not suppress the line. The fields are formatted from
                // the defaults of a new object.
                exportCsv = new DsFinVkPaymentCsv();
            }

            return string.Format(_CsvZeile,
                _FormatiereString(exportCsv.ZKasseId),
                _FormatiereString(exportCsv.ZErstellung),
                _FormatiereInt(exportCsv.ZNr),
                _FormatiereString(exportCsv.ZahlartTyp),
                _FormatiereString(exportCsv.ZahlartName),
                _FormatiereDecimal(exportCsv.ZZahlartBetrag));
        }
    }
}
