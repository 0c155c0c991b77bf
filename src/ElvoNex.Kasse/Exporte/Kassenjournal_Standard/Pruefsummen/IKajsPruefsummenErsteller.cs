/*
 * Computes the checksum string for a single Kajs record.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKajsPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kajs bon);
    }
}
