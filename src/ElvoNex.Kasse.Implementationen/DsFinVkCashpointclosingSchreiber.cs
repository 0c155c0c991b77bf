/*
 * Produces the cashpoint-closing CSV of a DSFinV-K export. The writer sets up the target file, the
 * converter maps export master data to a CSV record, and the record builder formats that record as
 * one semicolon-separated line. The base writer receives the converter and the record builder
 * through its constructor. The parameterless constructor wires in the two classes defined here.
 * InitialisiereCsvExport passes path, decimal separator and encoding to the base writer.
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
    public class DsFinVkCashpointclosingSchreiber :
        CsvExportSchreiberBasis<DsFinVkExportStammdaten, DsFinVkCashpointclosingCsv>,
        IDsFinVkExportSchreiberStammdaten
    {
        private const string _Dateiname = "cashpointclosing.csv";

        /// <summary>
        /// Default wiring; the other constructor lets a different converter or record builder be
        /// injected.
        /// </summary>
        public DsFinVkCashpointclosingSchreiber() : this(new DsFinVkCashpointclosingCsvWandler(),
            new DsFinVkCashpointclosingSatzErsteller())
        {
        }

        public DsFinVkCashpointclosingSchreiber(
            ICsvWandler<DsFinVkExportStammdaten, DsFinVkCashpointclosingCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkCashpointclosingCsv> csvExportSatzErsteller)
            : base(csvExportWandler, csvExportSatzErsteller)
        {
        }

        #region Implementierung IDsFinVkExportSchreiberStammdaten

        /// <summary>
        /// The target path is pfad combined with the fixed file name, and the base prepares it via
        /// a temporary directory.
        /// </summary>
        public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen,
            Encoding encoding)
        {
            BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            SetzeEncoding(encoding);
        }
        #endregion
    }

    public class DsFinVkCashpointclosingCsvWandler : CsvWandlerBasis<DsFinVkExportStammdaten, DsFinVkCashpointclosingCsv>
    {
        protected override DsFinVkCashpointclosingCsv _Wandle(DsFinVkExportStammdaten export)
        {
            // A null export yields an empty record instead of an exception.
            if (export == null)
            {
                return new DsFinVkCashpointclosingCsv();
            }

            // Most fields are copied as they are. Only the two date values are converted to text
            // here, each in a different way.
            return new DsFinVkCashpointclosingCsv
            {
                ZKasseId = export.KassenId,
                ZErstellung = export.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
                ZNr = export.Keykast,
                Buchungstag = export.Buchungstag.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                TaxonomieVersion = export.TaxonomieVersion,
                StartId = export.StartId,
                EndId = export.EndeId,
                Mandantenname = export.MandName,
                Mandantenstrasse = export.MandStrasse,
                Mandantenplatz = export.MandPlz,
                Mandantenort = export.MandOrt,
                Mandantenland = export.MandLand,
                SteuerNummer = export.MandSteuerNr,
                UstId = export.MandUstId,
                SummeAlleZahlungen = export.SummeAlleZahlungen,
                SummeAlleBarzahlungen = export.SummeAlleBarZahlungen
            };
        }
    }

    public class DsFinVkCashpointclosingSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkCashpointclosingCsv>
    {
        /// <summary>
        /// Sixteen placeholders, 0 to 15, in the same order as the arguments in ErstelleZeileAus.
        /// Adding a column means changing both.
        /// </summary>
        private const string _CsvZeile =
            "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12};{13};{14};{15}";

        public DsFinVkCashpointclosingSatzErsteller()
        {
            // Sets point as the decimal separator and comma as the group separator on the number
            // format this record builder keeps.
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ","
            };
        }

        public override string ErstelleZeileAus(DsFinVkCashpointclosingCsv exportCsv)
        {
            // A null record is formatted as an empty one, so a line is still returned.
            if (exportCsv == null)
            {
                exportCsv = new DsFinVkCashpointclosingCsv();
            }

            // ZNr goes through integer formatting, the two sums through decimal formatting, and
            // every other field through string formatting.
            return string.Format(_CsvZeile,
                _FormatiereString(exportCsv.ZKasseId),
                _FormatiereString(exportCsv.ZErstellung),
                _FormatiereInt(exportCsv.ZNr),
                _FormatiereString(exportCsv.Buchungstag),
                _FormatiereString(exportCsv.TaxonomieVersion),
                _FormatiereString(exportCsv.StartId),
                _FormatiereString(exportCsv.EndId),
                _FormatiereString(exportCsv.Mandantenname),
                _FormatiereString(exportCsv.Mandantenstrasse),
                _FormatiereString(exportCsv.Mandantenplatz),
                _FormatiereString(exportCsv.Mandantenort),
                _FormatiereString(exportCsv.Mandantenland),
                _FormatiereString(exportCsv.SteuerNummer),
                _FormatiereString(exportCsv.UstId),
                _FormatiereDecimal(exportCsv.SummeAlleZahlungen),
                _FormatiereDecimal(exportCsv.SummeAlleBarzahlungen));
        }
    }
}
