/*
 * Writes itemamounts.csv, where one receipt position can produce up to two lines. One is a
 * base_amount line with the base price. The other, written only when the sale price differs from
 * the base price, is a discount or extra_amount line built from the position discount.
 * DsFinVkItemamountsCsvWandler leaves a "{0}" placeholder in the type column, and _LeseCsvZeileEin
 * fills it with string.Format once it knows which kind of line it is writing.
 * DsFinVkItemamountsSatzErsteller formats the ten columns.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Implementationen;
using ElvoNex.Tools.CsvExport;
using Implementationen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkItemamountsSchreiber :
        CsvExportSchreiberBasis <DsFinVkExportBeleg,
            DsFinVkItemamountsCsv>, IDsFinVkExportSchreiberBelege

    {
        private const string _Dateiname = "itemamounts.csv";

        /// <summary>
        /// Builds the record for the second line from the position record.
        /// </summary>
        private readonly ObjektKopierer _ObjektKopierer;

        public DsFinVkItemamountsSchreiber():this(new DsFinVkItemamountsCsvWandler(),
            new DsFinVkItemamountsSatzErsteller(), new ObjektKopierer())
        {
        }

        public DsFinVkItemamountsSchreiber(
            ICsvWandler<DsFinVkExportBeleg, DsFinVkItemamountsCsv> exportWandler,
            ICsvExportSatzErsteller<DsFinVkItemamountsCsv> csvExportSatzErsteller, 
            ObjektKopierer objektKopierer) : base(exportWandler, csvExportSatzErsteller)
        {
            _ObjektKopierer = objektKopierer;
        }

        public DsFinVkItemamountsSchreiber(
            ICsvWandler<DsFinVkExportBeleg, DsFinVkItemamountsCsv> exportWandler,
            ICsvExportSatzErsteller<DsFinVkItemamountsCsv> csvExportSatzErsteller,
            IVerzeichnisBasisOperationen verzeichnisBasisOperationen,
            IDateiBasisOperationen dateiBasisOperationen, IDateiSchreiber dateiSchreiber, 
            IDateiZipper dateiZipper) : base(exportWandler, csvExportSatzErsteller, 
            verzeichnisBasisOperationen, dateiBasisOperationen, dateiSchreiber, dateiZipper)
        {
            // This constructor takes no copier and always creates its own.
            _ObjektKopierer = new ObjektKopierer();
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

        /// <summary>
        /// Emits one or two lines per position. Example: Basispreis 10, VkAkt 8, PosRabatt 2 and
        /// PosRabattNetto 1.68 give a base_amount line of 10, then a discount line with gross -2,
        /// net -1.68 and tax -2 - (-1.68) = -0.32.
        /// </summary>
        protected override void _LeseCsvZeileEin(DsFinVkExportBeleg export)
        {
            // If both the base price and the sale price are zero, no line is written at all.
            if (export.Basispreis == 0 && export.VkAkt == 0)
            {
                return;
            }

            // The formatted line still holds "{0}" in the type column, and string.Format replaces
            // it with base_amount.
            var zeile = string.Format(_CsvExportSatzErsteller.ErstelleZeileAus(_CsvExportWandler.Wandle(export)), "base_amount");
            _FuegeZeileAn(zeile);

            // Equal prices mean there is no discount or surcharge, so only the base line is
            // written.
            if (export.VkAkt == export.Basispreis)
            {
                return;
            }

            var ausgleichsbuchung = _ObjektKopierer.KopiereObjekt(export);
            // Absolute values make the sign depend only on the comparison of VkAkt with Basispreis
            // below, whatever sign PosRabatt has in the data.
            ausgleichsbuchung.Basispreis = Math.Abs(export.PosRabatt);
            ausgleichsbuchung.BasispreisNetto = Math.Abs(export.PosRabattNetto);
            ausgleichsbuchung.MwStPlus = Math.Abs(export.PosRabatt) - Math.Abs(export.PosRabattNetto);
            var typ = "extra_amount";
            // A sale price below the base price makes the line a discount and negates all three
            // amounts; otherwise it stays a positive extra_amount.
            if (export.VkAkt < export.Basispreis)
            {
                ausgleichsbuchung.Basispreis *= -1;
                ausgleichsbuchung.BasispreisNetto *= -1;
                ausgleichsbuchung.MwStPlus *= -1;
                typ = "discount";
            }

            zeile = string.Format(_CsvExportSatzErsteller.ErstelleZeileAus(_CsvExportWandler.Wandle(ausgleichsbuchung)), typ);
            _FuegeZeileAn(zeile);
        }
    }

    public class DsFinVkItemamountsCsvWandler : CsvWandlerBasis<DsFinVkExportBeleg,
        DsFinVkItemamountsCsv>
    {
        protected override DsFinVkItemamountsCsv _Wandle(DsFinVkExportBeleg exportBelege)
        {
            // Typ is the literal "{0}" for _LeseCsvZeileEin to fill in. PfUst is computed as gross
            // minus net (for example 10 - 8.40 = 1.60) rather than read from the record.
            return new DsFinVkItemamountsCsv
            {
                ZKasseId = exportBelege.KassenId,
                ZErstellung = exportBelege.Datum.DatumAlsStringFuerDsFinVk(),
                ZNr = exportBelege.Keykast,
                BonId = exportBelege.BonNr,
                PosZeile = exportBelege.BonPos.ToString(CultureInfo.InvariantCulture),
                UstSchluessel = exportBelege.UstId,
                PfBrutto = exportBelege.Basispreis,
                PfNetto = exportBelege.BasispreisNetto,
                Typ = "{0}",
                PfUst = exportBelege.Basispreis - exportBelege.BasispreisNetto
            };
        }
    }

    public class DsFinVkItemamountsSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkItemamountsCsv>
    {

        private const string _CsvZeile = "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9}";

        public DsFinVkItemamountsSatzErsteller()
        {
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ","
            };
        }

        public override string ErstelleZeileAus(DsFinVkItemamountsCsv exportCsv)
        {
            // A missing record or position number 0 produces an empty string instead of a CSV
            // line.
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
                _FormatiereString(exportCsv.Typ),
                _FormatiereInt(exportCsv.UstSchluessel),
                _FormatiereDecimal(exportCsv.PfBrutto),
                _FormatiereDecimal(exportCsv.PfNetto),
                _FormatiereDecimal(exportCsv.PfUst));
        }
    }
}
