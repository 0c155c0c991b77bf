/*
 * Builds a string for a Kajw record from eight field name and value pairs, each converted by the
 * base class's WandleInString and appended in a fixed order.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System;

namespace ElvoNex.Kasse
{
  public class KajwPruefsummenErsteller : PruefsummenErstellerBasis, IKajwPruefsummenErsteller
  {
    public string ErstellePruefsummeFuer(Kajw bon)
    {
      if (bon == null)
        return string.Empty;

      // A null record already returned an empty string above. kajw_betrag is a decimal? and may
      // pass null, while the other value types always carry a value.
      return this.WandleInString<byte>(nameof(bon.kajw_mandant), bon.kajw_mandant)+
        this.WandleInString<int>(nameof(bon.kajw_key_fili), bon.kajw_key_fili) +
        this.WandleInString<byte>(nameof(bon.kajw_kasse), bon.kajw_kasse)+
        this.WandleInString<string>(nameof(bon.kajw_kasse_id), bon.kajw_kasse_id)+
        this.WandleInString<int>(nameof(bon.kajw_key_kast), bon.kajw_key_kast) +
        this.WandleInString<string>(nameof(bon.kajw_waehr), bon.kajw_waehr) +
        this.WandleInString<decimal?>(nameof(bon.kajw_betrag), bon.kajw_betrag) +
        this.WandleInString<DateTime>(nameof(bon.kajw_anlagedatum), bon.kajw_anlagedatum);
    }
  }
}
