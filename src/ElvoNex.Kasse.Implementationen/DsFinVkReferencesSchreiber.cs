/*
 * Writes references.csv, one line per reference from a receipt position to another document. The
 * converter copies the key fields and the reference fields. Only the creation date goes through
 * DatumAlsStringFuerDsFinVk, while RefDatum is passed on as it arrives. The line builder joins
 * eleven fields with semicolons and has no decimal column. A null record is written from an empty
 * DsFinVkReferencesCsv instead of being skipped.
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
    public class DsFinVkReferencesSchreiber :
        CsvExportSchreiberBasis<DsFinVkReferences, DsFinVkReferencesCsv>,
        IDsFinVkExportSchreiber<DsFinVkReferences>
    {
        /// <summary>
        /// Fixed file name inside the export path passed to InitialisiereCsvExport.
        /// </summary>
        private const string _Dateiname = "references.csv";

        public DsFinVkReferencesSchreiber() : this(new DsFinVkReferencesCsvWandler(),
            new DsFinVkReferencesSatzErsteller())
        {
        }

        public DsFinVkReferencesSchreiber(
            ICsvWandler<DsFinVkReferences, DsFinVkReferencesCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkReferencesCsv> csvExportSatzErsteller)
            : base(csvExportWandler, csvExportSatzErsteller)
        {
        }

        #region Implementierung IDsFinVkExportSchreiber

        public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen,
            Encoding encoding)
        {
            // Target path first, then decimal separator and encoding; all three must be set before
            // writing starts.
            BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            SetzeEncoding(encoding);
        }
        #endregion
    }

    public class DsFinVkReferencesCsvWandler : CsvWandlerBasis<DsFinVkReferences, DsFinVkReferencesCsv>
    {
        protected override DsFinVkReferencesCsv _Wandle(DsFinVkReferences export)
        {
            if (export == null)
            {
                // An empty csv object, so null input still yields a line later.
                return new DsFinVkReferencesCsv();
            }

            // PosZeile uses invariant formatting as in lines.csv. Here, though, position "0" is
            // not filtered, so references at position 0 are written.
            return new DsFinVkReferencesCsv
            {
                ZKasseId = export.KassenId,
                ZErstellung = export.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
                ZNr = export.Keykast,
                BonId = export.BonNr,
                PosZeile = export.BonPos.ToString(CultureInfo.InvariantCulture),
                RefTyp = export.RefTyp,
                RefName = export.RefName,
                RefDatum = export.RefDatum,
                RefZKasseId = export.RefZKasseId,
                RefZNr = export.RefZNr,
                RefBonId = export.RefBonId
            };
        }
    }

    public class DsFinVkReferencesSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkReferencesCsv>
    {
        /// <summary>
        /// Eleven placeholders, matching the eleven arguments below in order.
        /// </summary>
        private const string _CsvZeile = "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}";

        /// <summary>
        /// Only text and integer columns, so the constructor does not set _NumberFormat.
        /// </summary>
        public override string ErstelleZeileAus(DsFinVkReferencesCsv exportCsv)
        {
            if (exportCsv == null)
            {
                // Unlike the position files, a null record still produces a line, built from
                // default values.
                exportCsv = new DsFinVkReferencesCsv();
            }

            return string.Format(_CsvZeile,
                _FormatiereString(exportCsv.ZKasseId),
                _FormatiereString(exportCsv.ZErstellung),
                _FormatiereInt(exportCsv.ZNr),
                _FormatiereString(exportCsv.BonId),
                _FormatiereString(exportCsv.PosZeile),
                _FormatiereString(exportCsv.RefTyp),
                _FormatiereString(exportCsv.RefName),
                _FormatiereString(exportCsv.RefDatum),
                _FormatiereString(exportCsv.RefZKasseId),
                _FormatiereInt(exportCsv.RefZNr),
                _FormatiereString(exportCsv.RefBonId));
        }
    }
}
