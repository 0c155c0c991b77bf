/*
 * Writes lines.csv with one line per receipt position. The converter maps a DsFinVkExportBeleg to
 * a DsFinVkLinesCsv, taking the date as DSFinV-K text, the position number as invariant text and
 * the cancel flag from the position status. The line builder joins 21 fields with semicolons.
 * InitialisiereCsvExport has to run first, because it hands path, decimal separator and encoding
 * to the base class. A null record or position number "0" yields an empty string instead of a
 * line.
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
    public class DsFinVkLinesSchreiber :
        CsvExportSchreiberBasis<DsFinVkExportBeleg, DsFinVkLinesCsv>,
        IDsFinVkExportSchreiberBelege
    {
        /// <summary>
        /// Fixed file name inside the export path passed to InitialisiereCsvExport.
        /// </summary>
        private const string _Dateiname = "lines.csv";

        public DsFinVkLinesSchreiber() : this(new DsFinVkLinesCsvWandler(),
            new DsFinVkLinesSatzErsteller())
        {
        }

        public DsFinVkLinesSchreiber(
            ICsvWandler<DsFinVkExportBeleg, DsFinVkLinesCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkLinesCsv> csvExportSatzErsteller)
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

    public class DsFinVkLinesCsvWandler : CsvWandlerBasis<DsFinVkExportBeleg, DsFinVkLinesCsv>
    {
        /// <summary>
        /// Both status values mark a cancelled position. Any other status, null included, gives
        /// PStorno "0".
        /// </summary>
        private const string _Storniert = "storniert";
        private const string _BonStorniert = "bonstorniert";

        /// <summary>
        /// Null is mapped to an empty csv object rather than rejected.
        /// </summary>
        protected override DsFinVkLinesCsv _Wandle(DsFinVkExportBeleg export)
        {
            if (export == null)
            {
                return new DsFinVkLinesCsv();
            }

            return new DsFinVkLinesCsv
            {
                ZKasseId = export.KassenId,
                ZErstellung = export.Datum.DatumAlsStringFuerDsFinVk(),
                ZNr = export.Keykast,
                BonId = export.BonNr,
                PosZeile = export.BonPos.ToString(CultureInfo.InvariantCulture),
                Artikeltext = export.Artikeltext,
                GvTyp = export.GvTyp,
                GvName = export.PosArt,
                PStorno = export.PosStatus == _Storniert || export.PosStatus == _BonStorniert ? "1" : "0",
                ArtNr = export.Artikelnummer,
                Gtin = export.Gtin,
                WarengrId = export.Warengruppe,
                Warengr = export.WarengruppenBez,
                Menge = export.Menge,
                Faktor = 1,
                StkBr = export.VkAkt
            };
        }
    }

    public class DsFinVkLinesSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkLinesCsv>
    {
        /// <summary>
        /// Placeholders 0 to 20 match the 21 arguments below, in the same order.
        /// </summary>
        private const string _CsvZeile =
            "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12};{13};{14};{15};{16};{17};{18};{19};{20}";

        public DsFinVkLinesSatzErsteller()
        {
            // Replaces the number format inherited from the base class with a fixed one that does
            // not depend on the current culture.
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ","
            };
        }

        public override string ErstelleZeileAus(DsFinVkLinesCsv exportCsv)
        {
            // For example, a record with BonPos 0 gives PosZeile "0" and no line in the output
            // text.
            if (exportCsv == null || exportCsv.PosZeile == "0")
            {
                return string.Empty;
            }

            // GutscheinNr, PosTerminalId, InHaus, AgenturId and Einheit are never set by the
            // converter, so their columns carry the defaults of a new DsFinVkLinesCsv.
            return string.Format(_CsvZeile,
                _FormatiereString(exportCsv.ZKasseId),
                _FormatiereString(exportCsv.ZErstellung),
                _FormatiereInt(exportCsv.ZNr),
                _FormatiereString(exportCsv.BonId),
                _FormatiereString(exportCsv.PosZeile),
                _FormatiereString(exportCsv.GutscheinNr),
                _FormatiereString(exportCsv.Artikeltext),
                _FormatiereString(exportCsv.PosTerminalId),
                _FormatiereString(exportCsv.GvTyp),
                _FormatiereString(exportCsv.GvName),
                _FormatiereString(exportCsv.InHaus),
                _FormatiereString(exportCsv.PStorno),
                _FormatiereInt(exportCsv.AgenturId),
                _FormatiereString(exportCsv.ArtNr),
                _FormatiereString(exportCsv.Gtin),
                _FormatiereString(exportCsv.WarengrId),
                _FormatiereString(exportCsv.Warengr),
                _FormatiereInt(exportCsv.Menge),
                _FormatiereInt(exportCsv.Faktor),
                _FormatiereString(exportCsv.Einheit),
                _FormatiereDecimal(exportCsv.StkBr));
        }
    }
}
