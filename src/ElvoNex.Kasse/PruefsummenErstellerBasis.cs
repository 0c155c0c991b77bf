/*
 * Turns single field values into fixed-format text pieces that the checksum builders join
 * together. A generic type argument T picks the formatting. Numbers use invariant digits and
 * decimals use two places with a comma. Dates use day.month.year with a 24-hour time, and strings
 * are quoted. Each piece ends in ";" and is prefixed with "name: " when a field name is given.
 */
using GlobaleDefinitionen;
using System;
using System.Globalization;

namespace ElvoNex.Kasse
{
    public class PruefsummenErstellerBasis
    {
        /// <summary>
        /// This is assigned only inside _WandleDecimalInString, where it is set to "," when empty,
        /// so decimal output always uses a comma.
        /// </summary>
        private string _DezimalTrennzeichen;

        public string WandleInString<T>(string feldname, object wert)
        {
            return _WandleInString<T>(feldname, wert);
        }

        private string _WandleInString<T>(string feldname, object wert)
        {
            string wandlerWert;

            // The null check runs before any cast, so a null nullable value becomes empty text
            // instead of failing to unbox.
            if (typeof(T) != typeof(string) && wert == null)
            {
                wandlerWert = "";
            }
            else if (typeof(T) == typeof(string))
            {
                wandlerWert = _WandleString<T>(wert);
            }
            else if (typeof(T) == typeof(int) || typeof(T) == typeof(int?))
            {
                // Unboxing needs the boxed type to match exactly. A boxed byte passed with T = int
                // throws InvalidCastException.
                wandlerWert = _WandleGanzzahlInString((int)wert);
            }
            else if (typeof(T) == typeof(byte) || typeof(T) == typeof(byte?))
            {
                // Byte and short values widen to int here, so they share the invariant integer
                // formatting.
                wandlerWert = _WandleGanzzahlInString((byte)wert);
            }
            else if (typeof(T) == typeof(short) || typeof(T) == typeof(short?))
            {
                wandlerWert = _WandleGanzzahlInString((short)wert);
            }
            else if (typeof(T) == typeof(decimal) || typeof(T) == typeof(decimal?))
            {
                wandlerWert = _WandleDecimalInString((decimal)wert);
            }
            else if (typeof(T) == typeof(bool))
            {
                wandlerWert = _WandleBoolInString((bool)wert);
            }
            else if (typeof(T) == typeof(DateTime) || typeof(T) == typeof(DateTime?))
            {
                wandlerWert = _WandleDateTimeInString((DateTime)wert);
            }
            else if (typeof(T) == typeof(byte[]) || typeof(T) == typeof(byte?[]))
            {
                wandlerWert = _WandleByteArrayInString((byte[])wert);
            }
            else
            {
                // Any other T, for example long or float, ends up here and throws.
                throw new InvalidCastException($"Kajo.ToString(): {feldname} konnte nicht in einen String gewandelt werden.");
            }

            // Without a field name only the value and ";" remain, for example "12,50;".
            if (!string.IsNullOrEmpty(feldname))
            {
                return feldname + ": " + wandlerWert + ";";
            }
            else
            {
                return wandlerWert + ";";
            }
        }

        private string _WandleByteArrayInString(byte[] wert)
        {
            return System.Text.Encoding.UTF8.GetString(wert, 0, wert.Length);
        }

        private string _WandleDateTimeInString(DateTime wert)
        {
            return wert.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private string _WandleBoolInString(bool wert)
        {
            // False gives empty text, the same as a null value.
            if (wert)
                return "ja";
            else
                return "";
        }

        private string _WandleDecimalInString(decimal wert)
        {
            if (string.IsNullOrEmpty(_DezimalTrennzeichen))
                _DezimalTrennzeichen = ",";

            NumberFormatInfo numberInfo = new NumberFormatInfo()
            { NumberDecimalSeparator = _DezimalTrennzeichen };

            // There are no group separators and always two decimals: 1234.5 gives "1234,50" and
            // 0.5 gives "0,50".
            return wert.ToString("############0.00", numberInfo);
        }

        private string _WandleGanzzahlInString(int wert)
        {
            return wert.ToString(CultureInfo.InvariantCulture);
        }

        private string _WandleString<T>(object wert)
        {
            // Concatenating a null gives empty text, so both null and "" become a pair of quotes.
            return "\"" + wert + "\"";
        }
    }
}
