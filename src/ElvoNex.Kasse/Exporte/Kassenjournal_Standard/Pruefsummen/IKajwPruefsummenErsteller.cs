/*
 * Computes the checksum string for a single Kajw record.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKajwPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kajw bon);
    }
}
