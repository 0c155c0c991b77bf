/*
 * Computes the checksum string for a Kjkt record and converts a named field value into a CSV
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKjktPruefsummenErsteller
    {
        string ErstellePruefsummeFuer(Kjkt bon);

        string WandleInStringFuerCsv<T>(string feldname, object wert);
    }
}
