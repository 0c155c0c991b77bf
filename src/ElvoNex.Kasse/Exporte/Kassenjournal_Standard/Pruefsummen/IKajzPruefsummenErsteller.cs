/*
 * Computes the checksum string for a single Kajz record.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKajzPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kajz bon);
    }
}
