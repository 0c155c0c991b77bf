/*
 * Computes the checksum string for a single Kjkz record.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKjkzPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kjkz bon);
    }
}
