/*
 * Builds the checksum string for a Kjkz payment record from its keys, payment type, currency and
 * amounts, each converted by WandleInString with its column name and joined in a fixed order.
 */
namespace ElvoNex.Kasse
{
    using GlobaleDefinitionen;
    using System;

    public class KjkzPruefsummenErsteller : PruefsummenErstellerBasis, IKjkzPruefsummenErsteller
    {
        public string ErstellePruefsummeFuer(Kjkz bon)
        {
            // A missing record yields an empty string instead of an exception.
            if (bon == null)
            {
                return string.Empty;
            }

            // The field order is fixed, and changing it alters the string for every record, so
            // earlier values would stop matching.
            return WandleInString<byte>("kjkz_mandant", bon.kjkz_mandant)
                 + WandleInString<int>("kjkz_key_fili", bon.kjkz_key_fili)
                 + WandleInString<byte>("kjkz_kasse", bon.kjkz_kasse)
                 + WandleInString<int>("kjkz_key_kast", bon.kjkz_key_kast)
                 + WandleInString<int>("kjkz_lfdnr", bon.kjkz_lfdnr)
                 + WandleInString<byte>("kjkz_zahlart_id", bon.kjkz_zahlart_id)
                 + WandleInString<string>("kjkz_zahlart_typ", bon.kjkz_zahlart_typ)
                 + WandleInString<string>("kjkz_bonnr", bon.kjkz_bonnr)
                 + WandleInString<string>("kjkz_kasse_id", bon.kjkz_kasse_id)
                 + WandleInString<string>("kjkz_zahlart_name", bon.kjkz_zahlart_name)
                 + WandleInString<string>("kjkz_waehr", bon.kjkz_waehr)
                 + WandleInString<decimal?>("kjkz_betrag", bon.kjkz_betrag)
                 + WandleInString<decimal?>("kjkz_waehr_betrag", bon.kjkz_waehr_betrag)
                 + WandleInString<DateTime>("kjkz_anlagedatum", bon.kjkz_anlagedatum);
        }
    }
}
