/*
 * Renders each TSE CSV row model as one semicolon-separated line. Nine fixed fields are formatted
 * through the base class helpers, and then every certificate piece is appended as its own column.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;
using System.Collections.Generic;
using System.Globalization;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkTseSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkTseCsv>
    {
        /// <summary>
        /// No semicolon stands between the ninth and tenth placeholders, because each certificate
        /// piece brings its own leading separator.
        /// </summary>
        private const string _CsvZeile = "{0};{1};{2};{3};{4};{5};{6};{7};{8}{9}";

        public DsFinVkTseSatzErsteller()
        {
            // Gives the base class number format a point as decimal separator and a comma for
            // grouping.
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ","
            };
        }

        public override string ErstelleZeileAus(DsFinVkTseCsv exportCsv)
        {
            if (exportCsv == null)
            {
                // A null record produces an empty line rather than an exception.
                return string.Empty;
            }

            return string.Format(_CsvZeile, _FormatiereString(exportCsv.ZKasseId), _FormatiereString(exportCsv.ZErstellung), _FormatiereInt(exportCsv.ZNr), _FormatiereInt(exportCsv.TseId)
                , _FormatiereString(exportCsv.TseSerial), _FormatiereString(exportCsv.TseSigAlgo), _FormatiereString(exportCsv.TseZeitformat), _FormatiereString(exportCsv.TsePdEncoding)
                , _FormatiereString(exportCsv.TsePublicKey), _ErstelleZertifikatsString(exportCsv.TseZertifikat));
        }

        private string _ErstelleZertifikatsString(IList<string> zertifikat)
        {
            var stringZertifikat = string.Empty;

            foreach (var zertifikatschluesselteil in zertifikat)
            {
                // Each piece is prefixed with a semicolon, so two pieces add two columns and an
                // empty list adds nothing.
                stringZertifikat = stringZertifikat + ";" + _FormatiereString(zertifikatschluesselteil);
            }

            return stringZertifikat;
        }
    }
}
