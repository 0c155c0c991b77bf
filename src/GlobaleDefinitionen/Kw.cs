/*
 * String constants for the column names of two table groups, kjpt_ and kjrf_. Each constant's
 * value is the same text as its own name, so code can refer to a column by a checked identifier
 * instead of a raw literal.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Spaltennamen als Konstanten (Eigenschaftsnamen und Schluessel der ID).
    /// </summary>
    public static class Kw
    {
        /// <summary>
        /// Each value must match the property or column name exactly. Renaming a constant without
        /// also changing its value keeps the old column text.
        /// </summary>
        public const string kjpt_mandant = "kjpt_mandant";
        public const string kjpt_key_fili = "kjpt_key_fili";
        public const string kjpt_kasse = "kjpt_kasse";
        public const string kjpt_key_kast = "kjpt_key_kast";
        public const string kjpt_lfdnr = "kjpt_lfdnr";
        public const string kjpt_bonnr = "kjpt_bonnr";
        public const string kjpt_kasse_id = "kjpt_kasse_id";
        public const string kjpt_tse_id = "kjpt_tse_id";
        public const string kjpt_tse_tanr = "kjpt_tse_tanr";
        public const string kjpt_tse_start = "kjpt_tse_start";
        public const string kjpt_tse_ende = "kjpt_tse_ende";
        public const string kjpt_tse_vorgangsart = "kjpt_tse_vorgangsart";
        public const string kjpt_tse_sigz = "kjpt_tse_sigz";
        public const string kjpt_tse_sig = "kjpt_tse_sig";
        public const string kjpt_tse_fehler = "kjpt_tse_fehler";
        public const string kjpt_tse_vorgangsdaten = "kjpt_tse_vorgangsdaten";
        public const string kjpt_anlagedatum = "kjpt_anlagedatum";
        public const string kjpt_pruefsumme = "kjpt_pruefsumme";
        public const string kjpt_vergleich = "kjpt_vergleich";
        public const string kjpt_abweichung = "kjpt_abweichung";
        /// <summary>
        /// The kjrf_ group repeats most of the kjpt_ names under its own prefix and adds
        /// kjrf_bonpos plus the kjrf_ref_ fields.
        /// </summary>
        public const string kjrf_mandant = "kjrf_mandant";
        public const string kjrf_key_fili = "kjrf_key_fili";
        public const string kjrf_kasse = "kjrf_kasse";
        public const string kjrf_key_kast = "kjrf_key_kast";
        public const string kjrf_lfdnr = "kjrf_lfdnr";
        public const string kjrf_bonpos = "kjrf_bonpos";
        public const string kjrf_bonnr = "kjrf_bonnr";
        public const string kjrf_kasse_id = "kjrf_kasse_id";
        public const string kjrf_ref_typ = "kjrf_ref_typ";
        public const string kjrf_ref_name = "kjrf_ref_name";
        public const string kjrf_ref_datum = "kjrf_ref_datum";
        public const string kjrf_ref_z_kasse_id = "kjrf_ref_z_kasse_id";
        public const string kjrf_ref_z_nr = "kjrf_ref_z_nr";
        public const string kjrf_ref_bon_id = "kjrf_ref_bon_id";
        public const string kjrf_anlagedatum = "kjrf_anlagedatum";
        public const string kjrf_pruefsumme = "kjrf_pruefsumme";
        public const string kjrf_vergleich = "kjrf_vergleich";
        public const string kjrf_abweichung = "kjrf_abweichung";
    }
}
