/*
 * Builds one semicolon-separated transactions_tse row from a DsFinVkTransactionsTseCsv. The
 * thirteen values are written in fixed order. Integer fields go through _FormatiereInt and all
 * others through _FormatiereString.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkTransactionsTseSatzErsteller
        : CsvExportSatzErstellerBasis<DsFinVkTransactionsTseCsv>
    {
        /// <summary>
        /// Placeholders {0} to {12} match the thirteen arguments below by position. A new column
        /// needs both a placeholder and an argument, because string.Format throws FormatException
        /// when an index has no argument.
        /// </summary>
        private const string _CsvZeile =
            "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}";

        public override string ErstelleZeileAus(DsFinVkTransactionsTseCsv exportCsv)
        {
            // A null input becomes a default object, so the row is built from its default values
            // rather than throwing.
            if (exportCsv == null) { exportCsv = new DsFinVkTransactionsTseCsv(); }

            return string.Format(
                _CsvZeile,
                _FormatiereString(exportCsv.ZKasseId),
                _FormatiereString(exportCsv.ZErstellung),
                _FormatiereInt(exportCsv.ZNr),
                _FormatiereString(exportCsv.BonId),
                _FormatiereInt(exportCsv.TseId),
                _FormatiereInt(exportCsv.TseTaNr),
                _FormatiereString(exportCsv.TseTaStart),
                _FormatiereString(exportCsv.TseTaEnde),
                _FormatiereString(exportCsv.TseTaVorgangsart),
                _FormatiereInt(exportCsv.TseTaSigZ),
                _FormatiereString(exportCsv.TseTaSig),
                _FormatiereString(exportCsv.TseTaFehler),
                _FormatiereString(exportCsv.TseTaVorgangsdaten)
                );
        }
    }
}
