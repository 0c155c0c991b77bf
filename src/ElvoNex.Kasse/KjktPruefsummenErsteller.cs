/*
 * Builds the checksum string for a Kjkt receipt header. Each field is passed, with its column name
 * and its declared type, through the base class's WandleInString, and the results are joined in a
 * fixed order. A second public method exposes the same conversion for CSV output.
 */
namespace ElvoNex.Kasse
{
    using GlobaleDefinitionen;
    using System;

    public class KjktPruefsummenErsteller : PruefsummenErstellerBasis, IKjktPruefsummenErsteller
    {
        public string ErstellePruefsummeFuer(Kjkt bon)
        {
            // The order of the terms is part of the result: reordering, adding or removing a field
            // changes the string for every receipt, so strings built earlier would no longer
            // match. Each type argument follows the field's type, nullable ones included.
            return WandleInString<byte>("kjkt_mandant", bon.kjkt_mandant)
                 + WandleInString<int>("kjkt_key_fili", bon.kjkt_key_fili)
                 + WandleInString<byte>("kjkt_kasse", bon.kjkt_kasse)
                 + WandleInString<int>("kjkt_key_kast", bon.kjkt_key_kast)
                 + WandleInString<int>("kjkt_lfdnr", bon.kjkt_lfdnr)
                 + WandleInString<string>("kjkt_bonnr", bon.kjkt_bonnr)
                 + WandleInString<string>("kjkt_kasse_id", bon.kjkt_kasse_id)
                 + WandleInString<string>("kjkt_bon_typ", bon.kjkt_bon_typ)
                 + WandleInString<string>("kjkt_bon_name", bon.kjkt_bon_name)
                 + WandleInString<string>("kjkt_terminal_id", bon.kjkt_terminal_id)
                 + WandleInString<string>("kjkt_bon_storno", bon.kjkt_bon_storno)
                 + WandleInString<DateTime?>("kjkt_bon_start", bon.kjkt_bon_start)
                 + WandleInString<DateTime?>("kjkt_bon_ende", bon.kjkt_bon_ende)
                 + WandleInString<int?>("kjkt_pers_id", bon.kjkt_pers_id)
                 + WandleInString<string>("kjkt_pers_name", bon.kjkt_pers_name)
                 + WandleInString<decimal?>("kjkt_umsatz_brutto", bon.kjkt_umsatz_brutto)
                 + WandleInString<string>("kjkt_kunde_name", bon.kjkt_kunde_name)
                 + WandleInString<int?>("kjkt_kunde_key", bon.kjkt_kunde_key)
                 + WandleInString<string>("kjkt_kunde_typ", bon.kjkt_kunde_typ)
                 + WandleInString<string>("kjkt_kunde_strasse", bon.kjkt_kunde_strasse)
                 + WandleInString<string>("kjkt_kunde_plz", bon.kjkt_kunde_plz)
                 + WandleInString<string>("kjkt_kunde_ort", bon.kjkt_kunde_ort)
                 + WandleInString<string>("kjkt_kunde_land", bon.kjkt_kunde_land)
                 + WandleInString<string>("kjkt_kunde_ustid", bon.kjkt_kunde_ustid)
                 + WandleInString<string>("kjkt_notiz", bon.kjkt_notiz)
                 + WandleInString<DateTime>("kjkt_anlagedatum", bon.kjkt_anlagedatum);
        }

        /// <summary>
        /// Forwards unchanged to WandleInString, so a field's CSV value is formatted exactly as in
        /// the checksum string.
        /// </summary>
        public string WandleInStringFuerCsv<T>(string feldname, object wert)
        {
            return WandleInString<T>(feldname, wert);
        }
    }
}
