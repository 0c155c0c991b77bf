/*
 * Writes a check file for the given DepDaten to a file path and returns a success flag.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IDepDatenPruefdateiSchreiber
    {
        bool SchreibeFuer(DepDaten daten, string dateipfad);
    }
}
