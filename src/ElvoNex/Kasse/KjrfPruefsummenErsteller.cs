/*
 * Builds a string from a Kjrf record by concatenating fifteen of its fields, each passed with its
 * own name to WandleInString from PruefsummenErstellerBasis.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public class KjrfPruefsummenErsteller : PruefsummenErstellerBasis, IKjrfPruefsummenErsteller
    {
        public string ErstellePruefsummeFuer(Kjrf bon)
        {
            // A null record yields an empty string instead of throwing, so callers get a result
            // for every input.
            if (bon == null)
            {
                return String.Empty;
            }

            // The order of the parts fixes the result. Reordering, adding or removing a field
            // gives a different string for the same record. Nullable kjrf_ref_z_nr goes through
            // WandleInString<int?> with the other values.
            return WandleInString<byte>(nameof(bon.kjrf_mandant), bon.kjrf_mandant) +
                WandleInString<int>(nameof(bon.kjrf_key_fili), bon.kjrf_key_fili) +
                WandleInString<byte>(nameof(bon.kjrf_kasse), bon.kjrf_kasse) +
                WandleInString<int>(nameof(bon.kjrf_key_kast), bon.kjrf_key_kast) +
                WandleInString<int>(nameof(bon.kjrf_lfdnr), bon.kjrf_lfdnr) +
                WandleInString<int>(nameof(bon.kjrf_bonpos), bon.kjrf_bonpos) +
                WandleInString<string>(nameof(bon.kjrf_bonnr), bon.kjrf_bonnr) +
                WandleInString<string>(nameof(bon.kjrf_kasse_id), bon.kjrf_kasse_id) +
                WandleInString<string>(nameof(bon.kjrf_ref_typ), bon.kjrf_ref_typ) +
                WandleInString<string>(nameof(bon.kjrf_ref_name), bon.kjrf_ref_name) +
                WandleInString<string>(nameof(bon.kjrf_ref_datum), bon.kjrf_ref_datum) +
                WandleInString<string>(nameof(bon.kjrf_ref_z_kasse_id), bon.kjrf_ref_z_kasse_id) +
                WandleInString<int?>(nameof(bon.kjrf_ref_z_nr), bon.kjrf_ref_z_nr) +
                WandleInString<string>(nameof(bon.kjrf_ref_bon_id), bon.kjrf_ref_bon_id) +
                WandleInString<DateTime>(nameof(bon.kjrf_anlagedatum), bon.kjrf_anlagedatum);
        }
    }
}
