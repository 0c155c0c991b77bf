/*
 * Writes subitems.csv from the same receipt-position records as lines.csv. Each position gives one
 * subitem line with article number, GTIN, name, goods group, quantity, VAT key and the base price
 * as gross, net and VAT. The converter derives the VAT part of the base price, and the line
 * builder joins 17 fields with semicolons using a fixed number format. InitialisiereCsvExport must
 * run first. A null record or position "0" yields an empty string.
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
    public class DsFinVkSubitemsSchreiber :
        CsvExportSchreiberBasis<DsFinVkExportBeleg, DsFinVkSubitemsCsv>,
        IDsFinVkExportSchreiberBelege
    {
        /// <summary>
        /// Fixed file name inside the export path passed to InitialisiereCsvExport.
        /// </summary>
        private const string _Dateiname = "subitems.csv";

        public DsFinVkSubitemsSchreiber() : this(new DsFinVkSubitemsCsvWandler(),
            new DsFinVkSubitemsSatzErsteller())
        {
        }

        public DsFinVkSubitemsSchreiber(
            ICsvWandler<DsFinVkExportBeleg, DsFinVkSubitemsCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkSubitemsCsv> csvExportSatzErsteller)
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

    public class DsFinVkSubitemsCsvWandler : CsvWandlerBasis<DsFinVkExportBeleg, DsFinVkSubitemsCsv>
    {
        protected override DsFinVkSubitemsCsv _Wandle(DsFinVkExportBeleg export)
        {
            if (export == null)
            {
                return new DsFinVkSubitemsCsv();
            }

            // ZiBasispreisUst is gross minus net; for example, 5.95 and 5.00 give 0.95. ZiFaktor
            // is set to 1 for every mapped record. ZiEinheit is never set, so its column carries
            // the default of a new DsFinVkSubitemsCsv.
            return new DsFinVkSubitemsCsv
            {
                ZKasseId = export.KassenId,
                ZErstellung = export.Datum.DatumAlsStringFuerDsFinVk(),
                ZNr = export.Keykast,
                BonId = export.BonNr,
                PosZeile = export.BonPos.ToString(CultureInfo.InvariantCulture),
                ZiArtNr = export.Artikelnummer,
                ZiGtin = export.Gtin,
                ZiName = export.Artikeltext,
                ZiWarenGrId = export.Warengruppe,
                ZiWarenGr = export.WarengruppenBez,
                ZiMenge = export.Menge,
                ZiFaktor = 1,
                ZiUstSchluessel = export.UstId,
                ZiBasispreisBrutto = export.Basispreis,
                ZiBasispreisNetto = export.BasispreisNetto,
                ZiBasispreisUst = export.Basispreis - export.BasispreisNetto
            };
        }
    }

    public class DsFinVkSubitemsSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkSubitemsCsv>
    {
        /// <summary>
        /// Placeholders 0 to 16 match the 17 arguments below, in the same order.
        /// </summary>
        private const string _CsvZeile =
            "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12};{13};{14};{15};{16}";

        public DsFinVkSubitemsSatzErsteller()
        {
            // Replaces the inherited number format, so the three price columns do not depend on
            // the current culture.
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ","
            };
        }

        public override string ErstelleZeileAus(DsFinVkSubitemsCsv exportCsv)
        {
            // Uses the same filter as lines.csv and lines_vat.csv, so all three files leave out
            // the same positions.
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
                _FormatiereString(exportCsv.ZiArtNr),
                _FormatiereString(exportCsv.ZiGtin),
                _FormatiereString(exportCsv.ZiName),
                _FormatiereString(exportCsv.ZiWarenGrId),
                _FormatiereString(exportCsv.ZiWarenGr),
                _FormatiereInt(exportCsv.ZiMenge),
                _FormatiereInt(exportCsv.ZiFaktor),
                _FormatiereString(exportCsv.ZiEinheit),
                _FormatiereInt(exportCsv.ZiUstSchluessel),
                _FormatiereDecimal(exportCsv.ZiBasispreisBrutto),
                _FormatiereDecimal(exportCsv.ZiBasispreisNetto),
                _FormatiereDecimal(exportCsv.ZiBasispreisUst));
        }
    }
}
