/*
 * Computes the checksum string for a single Kjkm record.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKjkmPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kjkm bon);
    }
}
