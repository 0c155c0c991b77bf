/*
 * Computes the checksum string for a single Kajo record.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKajoPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kajo bon);
    }
}
