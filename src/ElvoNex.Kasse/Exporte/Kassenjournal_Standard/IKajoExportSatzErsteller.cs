/*
 * CSV record builder for Kajo that is configured through Initialisiere with a decimal separator
 * and a Bon text option.
 */
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKajoExportSatzErsteller: ICsvExportSatzErsteller<Kajo>
    {
        void Initialisiere(string dezimalTrennzeichen, bool exportiereBonText);
    }
}
