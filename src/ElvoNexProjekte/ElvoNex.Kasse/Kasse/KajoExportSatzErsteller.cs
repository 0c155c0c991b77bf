/*
 * Formats one Kajo into a CSV line using the decimal separator and bon-text flag stored by
 * Initialisiere.
 */
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class KajoExportSatzErsteller : CsvExportSatzErstellerBasis<Kajo>, IKajoExportSatzErsteller
    {
        private string _DezimalTrennzeichen;
        private bool _ExportiereBonText;

        public override string ErstelleZeileAus(Kajo kajo)
        {
            return kajo.ToCsv(_DezimalTrennzeichen, _ExportiereBonText);
        }

        /// <summary>
        /// Must be called before ErstelleZeileAus, otherwise ToCsv receives a null separator and
        /// false.
        /// </summary>
        public void Initialisiere(string dezimalTrennzeichen, bool exportiereBonText)
        {
            _DezimalTrennzeichen = dezimalTrennzeichen;
            _ExportiereBonText = exportiereBonText;
        }
    }
}
