/*
 * Builds a string for a Kjkm record from twelve field name and value pairs, converted by
 * WandleInString and joined in the order shown; a null record yields an empty string.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System;

namespace ElvoNex.Kasse
{
  public class KjkmPruefsummenErsteller : PruefsummenErstellerBasis, IKjkmPruefsummenErsteller
  {
    public string ErstellePruefsummeFuer(Kjkm bon)
    {
      if (bon == null)
        return string.Empty;

      // Unlike the Kajw and Kajz builders, kjkm_kasse_id comes after kjkm_bonnr rather than right
      // after the kasse number, and kjkm_ust_id is a short. The three amounts are decimal? and can
      // pass null.
      return this.WandleInString<byte>(nameof(bon.kjkm_mandant), bon.kjkm_mandant) +
        this.WandleInString<int>(nameof(bon.kjkm_key_fili), bon.kjkm_key_fili) +
        this.WandleInString<byte>(nameof(bon.kjkm_kasse), bon.kjkm_kasse) +
        this.WandleInString<int>(nameof(bon.kjkm_key_kast), bon.kjkm_key_kast) +
        this.WandleInString<int>(nameof(bon.kjkm_lfdnr), bon.kjkm_lfdnr) +
        this.WandleInString<short>(nameof(bon.kjkm_ust_id), bon.kjkm_ust_id) +
        this.WandleInString<string>(nameof(bon.kjkm_bonnr), bon.kjkm_bonnr) +
        this.WandleInString<string>(nameof(bon.kjkm_kasse_id), bon.kjkm_kasse_id) +
        this.WandleInString<decimal?>(nameof(bon.kjkm_betrag_brutto), bon.kjkm_betrag_brutto) +
        this.WandleInString<decimal?>(nameof(bon.kjkm_betrag_netto), bon.kjkm_betrag_netto) +
        this.WandleInString<decimal?>(nameof(bon.kjkm_betrag_ust), bon.kjkm_betrag_ust) +
        this.WandleInString<DateTime>(nameof(bon.kjkm_anlagedatum), bon.kjkm_anlagedatum);
    }
  }
}
