/*
 * Builds the checksum string for a Kjpt record from its receipt keys and its TSE fields, each
 * converted by WandleInString with its column name and joined in a fixed order.
 */
namespace ElvoNex.Kasse
{
    using GlobaleDefinitionen;
    using System;

    public class KjptPruefsummenErsteller : PruefsummenErstellerBasis, IKjptPruefsummenErsteller
    {
        public string ErstellePruefsummeFuer(Kjpt bon)
        {
            // A null record returns an empty string rather than throwing.
            if (bon == null)
            {
                return string.Empty;
            }

            // The type arguments, including the nullable ones for the TSE fields, must follow the
            // fields' declared types. The order of the terms determines the string, so changing it
            // breaks the match with values built earlier.
            return WandleInString<byte>("kjpt_mandant", bon.kjpt_mandant)
                 + WandleInString<int>("kjpt_key_fili", bon.kjpt_key_fili)
                 + WandleInString<byte>("kjpt_kasse", bon.kjpt_kasse)
                 + WandleInString<int>("kjpt_key_kast", bon.kjpt_key_kast)
                 + WandleInString<int>("kjpt_lfdnr", bon.kjpt_lfdnr)
                 + WandleInString<string>("kjpt_bonnr", bon.kjpt_bonnr)
                 + WandleInString<string>("kjpt_kasse_id", bon.kjpt_kasse_id)
                 + WandleInString<int?>("kjpt_tse_id", bon.kjpt_tse_id)
                 + WandleInString<int?>("kjpt_tse_tanr", bon.kjpt_tse_tanr)
                 + WandleInString<DateTime?>("kjpt_tse_start", bon.kjpt_tse_start)
                 + WandleInString<DateTime?>("kjpt_tse_ende", bon.kjpt_tse_ende)
                 + WandleInString<string>("kjpt_tse_vorgangsart", bon.kjpt_tse_vorgangsart)
                 + WandleInString<int?>("kjpt_tse_sigz", bon.kjpt_tse_sigz)
                 + WandleInString<string>("kjpt_tse_sig", bon.kjpt_tse_sig)
                 + WandleInString<string>("kjpt_tse_fehler", bon.kjpt_tse_fehler)
                 + WandleInString<string>("kjpt_tse_vorgangsdaten", bon.kjpt_tse_vorgangsdaten)
                 + WandleInString<DateTime>("kjpt_anlagedatum", bon.kjpt_anlagedatum);
        }
    }
}
