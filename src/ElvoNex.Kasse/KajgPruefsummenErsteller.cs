/*
 * Builds a text string from a Kajg record for checksum use by joining 13 of its fields in a fixed
 * order. Each field goes through the inherited WandleInString and comes out as "name: value;". A
 * null record gives an empty string. Reordering, adding or removing a field changes every string
 * this method produces.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;

namespace ElvoNex.Kasse
{
    public class KajgPruefsummenErsteller : PruefsummenErstellerBasis, IKajgPruefsummenErsteller
    {
        #region IKajgPruefsummenErsteller Implementierung

        public string ErstellePruefsummeFuer(Kajg bon)
        {
            if (bon == null)
            {
                return string.Empty;
            }

            // nameof yields only the member name, so kajg_mandant = 3 renders as "kajg_mandant:
            // 3;". A null kajg_agentur_id renders as "kajg_agentur_id: ;". A kajg_ums_brutto of
            // 12.5 renders as "kajg_ums_brutto: 12,50;".
            return WandleInString<byte>(nameof(bon.kajg_mandant), bon.kajg_mandant)
                + WandleInString<int>(nameof(bon.kajg_key_fili), bon.kajg_key_fili)
                + WandleInString<byte>(nameof(bon.kajg_kasse), bon.kajg_kasse)
                + WandleInString<string>(nameof(bon.kajg_kasse_id), bon.kajg_kasse_id)
                + WandleInString<int>(nameof(bon.kajg_key_kast), bon.kajg_key_kast)
                + WandleInString<string>(nameof(bon.kajg_bus_typ), bon.kajg_bus_typ)
                + WandleInString<string>(nameof(bon.kajg_bus_name), bon.kajg_bus_name)
                + WandleInString<int?>(nameof(bon.kajg_agentur_id), bon.kajg_agentur_id)
                + WandleInString<int>(nameof(bon.kajg_ust_schluessel), bon.kajg_ust_schluessel)
                + WandleInString<decimal?>(nameof(bon.kajg_ums_brutto), bon.kajg_ums_brutto)
                + WandleInString<decimal?>(nameof(bon.kajg_ums_netto), bon.kajg_ums_netto)
                + WandleInString<decimal?>(nameof(bon.kajg_ust), bon.kajg_ust)
                + WandleInString<DateTime>(nameof(bon.kajg_anlagedatum), bon.kajg_anlagedatum)
                ;
        }

        #endregion IKajgPruefsummenErsteller Implementierung
    }
}
