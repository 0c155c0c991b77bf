/*
 * Computes the checksum string for a single Kjrf record.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKjrfPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kjrf bon);
    }
}
