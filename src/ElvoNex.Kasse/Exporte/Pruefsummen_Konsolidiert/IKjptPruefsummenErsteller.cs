/*
 * Computes the checksum string for a single Kjpt record.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKjptPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kjpt bon);
    }
}
