/*
 * Builds a text string from a Kajm record for checksum use by joining nine of its fields in a
 * fixed order. Each field comes out of the inherited WandleInString as "name: value;". A null
 * record gives an empty string, and any change to the field order changes the output.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;

namespace ElvoNex.Kasse
{
    public class KajmPruefsummenErsteller : PruefsummenErstellerBasis, IKajmPruefsummenErsteller
    {
        #region IKajmPruefsummenErsteller Implementierung

        public string ErstellePruefsummeFuer(Kajm bon)
        {
            if (bon == null)
            {
                return string.Empty;
            }

            // For the string fields, null and empty give the same text. For example, a null
            // kajm_beschr renders as "kajm_beschr: \"\";".
            return WandleInString<byte>(nameof(bon.kajm_mandant), bon.kajm_mandant)
                + WandleInString<int>(nameof(bon.kajm_key_fili), bon.kajm_key_fili)
                + WandleInString<byte>(nameof(bon.kajm_kasse), bon.kajm_kasse)
                + WandleInString<string>(nameof(bon.kajm_kasse_id), bon.kajm_kasse_id)
                + WandleInString<int>(nameof(bon.kajm_key_kast), bon.kajm_key_kast)
                + WandleInString<int>(nameof(bon.kajm_schluessel), bon.kajm_schluessel)
                + WandleInString<decimal?>(nameof(bon.kajm_satz), bon.kajm_satz)
                + WandleInString<string>(nameof(bon.kajm_beschr), bon.kajm_beschr)
                + WandleInString<DateTime>(nameof(bon.kajm_anlagedatum), bon.kajm_anlagedatum)
                ;
        }

        #endregion IKajmPruefsummenErsteller Implementierung
    }
}
