/*
 * Computes the checksum string for a single Kajg record.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKajgPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kajg bon);
    }
}
