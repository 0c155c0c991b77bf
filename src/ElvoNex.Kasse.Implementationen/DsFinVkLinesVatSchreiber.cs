/*
 * Writes lines_vat.csv from the same receipt-position records as lines.csv, one line per position
 * with its VAT key and gross, net and VAT amounts. The converter derives the VAT amount, and the
 * line builder joins nine fields with semicolons using a fixed number format.
 * InitialisiereCsvExport must run first to set path, decimal separator and encoding. As in
 * lines.csv, a null record or position "0" yields an empty string.
 */
using System.Globalization;
using System.IO;
using System.Text;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;
using Implementationen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkLinesVatSchreiber :
        CsvExportSchreiberBasis<DsFinVkExportBeleg, DsFinVkLinesVatCsv>,
        IDsFinVkExportSchreiberBelege
    {
        /// <summary>
        /// Fixed file name inside the export path passed to InitialisiereCsvExport.
        /// </summary>
        private const string _Dateiname = "lines_vat.csv";

        public DsFinVkLinesVatSchreiber() : this(new DsFinVkLinesVatCsvWandler(),
            new DsFinVkLinesVatSatzErsteller())
        {
        }

        public DsFinVkLinesVatSchreiber(
            ICsvWandler<DsFinVkExportBeleg, DsFinVkLinesVatCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkLinesVatCsv> csvExportSatzErsteller)
            : base(csvExportWandler, csvExportSatzErsteller)
        {
        }

        #region Implementierung IDsFinVkExportSchreiberBelege

        public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen,
            Encoding encoding)
        {
            BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            SetzeEncoding(encoding);
        }
        #endregion
    }

    public class DsFinVkLinesVatCsvWandler : CsvWandlerBasis<DsFinVkExportBeleg, DsFinVkLinesVatCsv>
    {
        protected override DsFinVkLinesVatCsv _Wandle(DsFinVkExportBeleg export)
        {
            if (export == null)
            {
                return new DsFinVkLinesVatCsv();
            }

            // PosUst is derived as gross minus net; for example, 11.90 and 10.00 give 1.90. Net is
            // therefore never read from a separate VAT field.
            return new DsFinVkLinesVatCsv
            {
                ZKasseId = export.KassenId,
                ZErstellung = export.Datum.DatumAlsStringFuerDsFinVk(),
                ZNr = export.Keykast,
                BonId = export.BonNr,
                PosZeile = export.BonPos.ToString(CultureInfo.InvariantCulture),
                UstSchluessel = export.UstId,
                PosBrutto = export.VkAktGesamt,
                PosNetto = export.VkAktGesamtNetto,
                PosUst = export.VkAktGesamt - export.VkAktGesamtNetto
            };
        }
    }

    public class DsFinVkLinesVatSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkLinesVatCsv>
    {
        /// <summary>
        /// Nine placeholders, one per argument below, in the same order.
        /// </summary>
        private const string _CsvZeile = "{0};{1};{2};{3};{4};{5};{6};{7};{8}";

        public DsFinVkLinesVatSatzErsteller()
        {
            // Replaces the inherited number format with one that does not depend on the current
            // culture.
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ","
            };
        }

        public override string ErstelleZeileAus(DsFinVkLinesVatCsv exportCsv)
        {
            // Uses the same filter as lines.csv, so positions are left out of both files alike.
            if (exportCsv == null || exportCsv.PosZeile == "0")
            {
                return string.Empty;
            }

            return string.Format(_CsvZeile,
                _FormatiereString(exportCsv.ZKasseId),
                _FormatiereString(exportCsv.ZErstellung),
                _FormatiereInt(exportCsv.ZNr),
                _FormatiereString(exportCsv.BonId),
                _FormatiereString(exportCsv.PosZeile),
                _FormatiereInt(exportCsv.UstSchluessel),
                _FormatiereDecimal(exportCsv.PosBrutto),
                _FormatiereDecimal(exportCsv.PosNetto),
                _FormatiereDecimal(exportCsv.PosUst));
        }
    }
}
