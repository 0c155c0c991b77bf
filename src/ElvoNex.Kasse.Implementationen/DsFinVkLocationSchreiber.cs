/*
 * Writes location.csv from the master data record: register id, creation date, closing number and
 * the register's name, address, country and VAT id. The converter copies these fields, formatting
 * the date as DSFinV-K text. The line builder joins nine fields with semicolons. Unlike the
 * position files, a null input is not filtered out. It produces a line built from an empty
 * DsFinVkLocationCsv.
 */
using System.IO;
using System.Text;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;
using Implementationen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkLocationSchreiber :
        CsvExportSchreiberBasis<DsFinVkExportStammdaten, DsFinVkLocationCsv>,
        IDsFinVkExportSchreiberStammdaten
    {
        /// <summary>
        /// Fixed file name inside the export path passed to InitialisiereCsvExport.
        /// </summary>
        private const string _Dateiname = "location.csv";

        public DsFinVkLocationSchreiber() : this(new DsFinVkLocationCsvWandler(),
            new DsFinVkLocationSatzErsteller())
        {
        }

        public DsFinVkLocationSchreiber(
            ICsvWandler<DsFinVkExportStammdaten, DsFinVkLocationCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkLocationCsv> csvExportSatzErsteller)
            : base(csvExportWandler, csvExportSatzErsteller)
        {
        }

        #region Implementierung IDsFinVkExportSchreiberStammdaten

        public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen,
            Encoding encoding)
        {
            // The target path goes to the base class, then the decimal separator and encoding;
            // this must run before anything is written.
            BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            SetzeEncoding(encoding);
        }
        #endregion
    }

    public class DsFinVkLocationCsvWandler : CsvWandlerBasis<DsFinVkExportStammdaten, DsFinVkLocationCsv>
    {
        protected override DsFinVkLocationCsv _Wandle(DsFinVkExportStammdaten export)
        {
            if (export == null)
            {
                // An empty csv object rather than an error, so a missing record still reaches the
                // line builder.
                return new DsFinVkLocationCsv();
            }

            return new DsFinVkLocationCsv
            {
                ZKasseId = export.KassenId,
                ZErstellung = export.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
                ZNr = export.Keykast,
                LocName = export.KasseName,
                LocStrasse = export.KasseStrasse,
                LocPlz = export.KassePlz,
                LocOrt = export.KasseOrt,
                LocLand = export.KasseLand,
                LocUstId = export.KasseUstId
            };
        }
    }

    /// <summary>
    /// Has no decimal column, so unlike the other line builders it does not set _NumberFormat.
    /// </summary>
    public class DsFinVkLocationSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkLocationCsv>
    {
        private const string _CsvZeile = "{0};{1};{2};{3};{4};{5};{6};{7};{8}";

        public override string ErstelleZeileAus(DsFinVkLocationCsv exportCsv)
        {
            if (exportCsv == null)
            {
                // A missing record still produces a line, with every field formatted from the
                // defaults of a new DsFinVkLocationCsv.
                exportCsv = new DsFinVkLocationCsv();
            }

            return string.Format(_CsvZeile,
                _FormatiereString(exportCsv.ZKasseId),
                _FormatiereString(exportCsv.ZErstellung),
                _FormatiereInt(exportCsv.ZNr),
                _FormatiereString(exportCsv.LocName),
                _FormatiereString(exportCsv.LocStrasse),
                _FormatiereString(exportCsv.LocPlz),
                _FormatiereString(exportCsv.LocOrt),
                _FormatiereString(exportCsv.LocLand),
                _FormatiereString(exportCsv.LocUstId));
        }
    }
}
