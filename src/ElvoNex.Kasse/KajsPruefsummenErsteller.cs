/*
 * Turns a Kajs record into one string by appending, in a fixed order, what the base class's
 * WandleInString returns for each field's name and value. Because the pieces are simply
 * concatenated, the field order and the set of fields decide the output. Moving, adding or
 * dropping a field changes the string produced for the same record, even when no value changed.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System;

namespace ElvoNex.Kasse
{
  public class KajsPruefsummenErsteller : PruefsummenErstellerBasis, IKajsPruefsummenErsteller
  {
    public string ErstellePruefsummeFuer(Kajs bon)
    {
      // A missing record yields an empty string rather than an exception, so callers always get a
      // value back.
      if (bon == null)
        return string.Empty;

      // nameof is evaluated at compile time and gives only the member name, for example
      // "kajs_mandant" without the "bon." prefix, so it follows any rename of the property. The
      // generic argument matches each property type. DateTime? and decimal? fields such as
      // kajs_erstellung, kajs_buchungstag and kajs_zahlungen can pass null. kajs_anlagedatum is a
      // plain DateTime and always carries a value. Thirty-four fields are joined in total.
      return this.WandleInString<byte>(nameof(bon.kajs_mandant), bon.kajs_mandant) +
        this.WandleInString<int>(nameof(bon.kajs_key_fili), bon.kajs_key_fili) +
        this.WandleInString<byte>(nameof(bon.kajs_kasse), bon.kajs_kasse) +
        this.WandleInString<string>(nameof(bon.kajs_kasse_id), bon.kajs_kasse_id) +
        this.WandleInString<DateTime?>(nameof(bon.kajs_erstellung), bon.kajs_erstellung) +
        this.WandleInString<int>(nameof(bon.kajs_key_kast), bon.kajs_key_kast) +
        this.WandleInString<DateTime?>(nameof(bon.kajs_buchungstag), bon.kajs_buchungstag) +
        this.WandleInString<string>(nameof(bon.kajs_taxonomie_version), bon.kajs_taxonomie_version) +
        this.WandleInString<string>(nameof(bon.kajs_start_id), bon.kajs_start_id) +
        this.WandleInString<string>(nameof(bon.kajs_ende_id), bon.kajs_ende_id) +
        this.WandleInString<string>(nameof(bon.kajs_mand_name), bon.kajs_mand_name) +
        this.WandleInString<string>(nameof(bon.kajs_mand_strasse), bon.kajs_mand_strasse) +
        this.WandleInString<string>(nameof(bon.kajs_mand_plz), bon.kajs_mand_plz) +
        this.WandleInString<string>(nameof(bon.kajs_mand_ort), bon.kajs_mand_ort) +
        this.WandleInString<string>(nameof(bon.kajs_mand_land), bon.kajs_mand_land) +
        this.WandleInString<string>(nameof(bon.kajs_mand_stnr), bon.kajs_mand_stnr) +
        this.WandleInString<string>(nameof(bon.kajs_mand_ustid), bon.kajs_mand_ustid) +
        this.WandleInString<decimal?>(nameof(bon.kajs_zahlungen), bon.kajs_zahlungen) +
        this.WandleInString<decimal?>(nameof(bon.kajs_barzahlungen), bon.kajs_barzahlungen) +
        this.WandleInString<string>(nameof(bon.kajs_kass_name), bon.kajs_kass_name) +
        this.WandleInString<string>(nameof(bon.kajs_kass_strasse), bon.kajs_kass_strasse) +
        this.WandleInString<string>(nameof(bon.kajs_kass_plz), bon.kajs_kass_plz) +
        this.WandleInString<string>(nameof(bon.kajs_kass_ort), bon.kajs_kass_ort) +
        this.WandleInString<string>(nameof(bon.kajs_kass_land), bon.kajs_kass_land) +
        this.WandleInString<string>(nameof(bon.kajs_kass_ustid), bon.kajs_kass_ustid) +
        this.WandleInString<string>(nameof(bon.kajs_kasse_brand), bon.kajs_kasse_brand) +
        this.WandleInString<string>(nameof(bon.kajs_kasse_modell), bon.kajs_kasse_modell) +
        this.WandleInString<string>(nameof(bon.kajs_kasse_seriennr), bon.kajs_kasse_seriennr) +
        this.WandleInString<string>(nameof(bon.kajs_kasse_sw_brand), bon.kajs_kasse_sw_brand) +
        this.WandleInString<string>(nameof(bon.kajs_kasse_sw_version), bon.kajs_kasse_sw_version) +
        this.WandleInString<string>(nameof(bon.kajs_kasse_basiswaeh_code), bon.kajs_kasse_basiswaeh_code) +
        this.WandleInString<string>(nameof(bon.kajs_keine_ust_zuordnung), bon.kajs_keine_ust_zuordnung) +
        this.WandleInString<DateTime>(nameof(bon.kajs_anlagedatum), bon.kajs_anlagedatum) +
        this.WandleInString<string>(nameof(bon.kajs_kass_standort), bon.kajs_kass_standort);
    }
  }
}
