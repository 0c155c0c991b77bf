/*
 * Computes the checksum string for a single Kajm record.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKajmPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kajm bon);
    }
}
