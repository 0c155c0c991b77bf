/*
 * Writes vat.csv, where each line holds a register id, creation date, ZNr, VAT key, rate and
 * description. DsFinVkVatCsvWandler maps a DsFinVkExportUst record to a DsFinVkVatCsv object.
 * DsFinVkVatSatzErsteller formats that object as six semicolon-separated fields.
 * DsFinVkVatSchreiber connects both to the CSV base class and sets the path, decimal separator and
 * encoding.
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
    public class DsFinVkVatCsvWandler : CsvWandlerBasis<DsFinVkExportUst, DsFinVkVatCsv>
    {
        protected override DsFinVkVatCsv _Wandle(DsFinVkExportUst export)
        {
            // A null record maps to an empty CSV object, so the line builder still receives an
            // object.
            if (export == null)
            {
                return new DsFinVkVatCsv();
            }

            // Only key data is copied: the register id, creation date, Keykast as ZNr, and the VAT
            // key, rate and description. No amounts are copied.
            return new DsFinVkVatCsv
            {
                ZKasseId = export.KassenId,
                ZErstellung = export.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
                ZNr = export.Keykast,
                UstSchluessel = export.UstSchluessel,
                UstSatz = export.UstSatz,
                UstBeschr =  export.UstBeschr
            };
        }
    }

    public class DsFinVkVatSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkVatCsv>
    {
        /// <summary>
        /// Six placeholders, one for each argument below, in the same order.
        /// </summary>
        private const string _CsvZeile = "{0};{1};{2};{3};{4};{5}";

        public DsFinVkVatSatzErsteller()
        {
            // The rate is formatted with a point as decimal separator by default, regardless of
            // the machine's culture.
            _NumberFormat = new NumberFormatInfo()
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ",",
            };
        }

        public override string ErstelleZeileAus(DsFinVkVatCsv exportCsv)
        {
            // Null is replaced by an empty object, which gives a line of default values.
            if (exportCsv == null)
            {
                exportCsv = new DsFinVkVatCsv();
            }

            return string.Format(_CsvZeile,
                _FormatiereString(exportCsv.ZKasseId),
                _FormatiereString(exportCsv.ZErstellung),
                _FormatiereInt(exportCsv.ZNr),
                _FormatiereInt(exportCsv.UstSchluessel),
                _FormatiereDecimal(exportCsv.UstSatz),
                _FormatiereString(exportCsv.UstBeschr));
        }
    }

    public class DsFinVkVatSchreiber  :
        CsvExportSchreiberBasis<DsFinVkExportUst, DsFinVkVatCsv>,
        IDsFinVkExportSchreiberVat
    {
        /// <summary>
        /// Combined with the folder passed to InitialisiereCsvExport.
        /// </summary>
        private const string _Dateiname = "vat.csv";

        public DsFinVkVatSchreiber() : this(new DsFinVkVatCsvWandler(),
            new DsFinVkVatSatzErsteller())
        {
        }

        public DsFinVkVatSchreiber(
            ICsvWandler<DsFinVkExportUst, DsFinVkVatCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkVatCsv> csvExportSatzErsteller) 
            : base(csvExportWandler, csvExportSatzErsteller)
        {
        }

        public DsFinVkVatSchreiber(
            ICsvWandler<DsFinVkExportUst, DsFinVkVatCsv> csvExportWandler, 
            ICsvExportSatzErsteller<DsFinVkVatCsv> csvExportSatzErsteller, 
            IVerzeichnisBasisOperationen verzeichnisBasisOperationen, 
            IDateiBasisOperationen dateiBasisOperationen, IDateiSchreiber dateiSchreiber, 
            IDateiZipper dateiZipper) 
            : base(csvExportWandler, csvExportSatzErsteller, verzeichnisBasisOperationen, 
                dateiBasisOperationen, dateiSchreiber, dateiZipper)
        {
        }

        #region Implementierung IDsFinVkExportSchreiberVat

        public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen, 
            Encoding encoding)
        {
            // The same sequence as the other DSFinV-K writers: the target path first, then the
            // separator and the encoding.
            BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            SetzeEncoding(encoding);
        }
        #endregion
    }
}
