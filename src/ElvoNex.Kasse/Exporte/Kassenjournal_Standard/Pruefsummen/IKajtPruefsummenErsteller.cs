/*
 * Computes the checksum string for a single Kajt record.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKajtPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kajt bon);
    }
}
