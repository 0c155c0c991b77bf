/*
 * Replaces the five placeholders with master-data values and trims the result. Null or empty text
 * gives an empty string; without master data the text is only trimmed and its placeholders stay.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public class DruoTextbausteinAufloeser : IDruoTextbausteinAufloeser
    {
        public string LoeseAuf(string text, DruoStammdaten stammdaten)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            if (stammdaten == null)
                return text.Trim();

            // The replacement is case-sensitive, so "[ort]" stays as it is. A null master-data
            // field removes its placeholder.
            text = text.Replace("[Unternehmen]", stammdaten.Unternehmen);
            text = text.Replace("[Standort]", stammdaten.Standort);
            text = text.Replace("[Strasse]", stammdaten.Strasse);
            text = text.Replace("[Ort]", stammdaten.Ort);
            text = text.Replace("[UstId]", stammdaten.UstId);

            return text.Trim();
        }
    }
}
