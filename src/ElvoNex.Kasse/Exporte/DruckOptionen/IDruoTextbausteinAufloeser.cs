/*
 * Resolves the text blocks in a string against the given DruoStammdaten.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IDruoTextbausteinAufloeser
    {
        string LoeseAuf(string text, DruoStammdaten stammdaten);
    }
}
