/*
 * Builds a string for a Kajz record from nine field name and value pairs, converted by
 * WandleInString and joined in a fixed order, or returns an empty string for a null record.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System;

namespace ElvoNex.Kasse
{
  public class KajzPruefsummenErsteller : PruefsummenErstellerBasis, IKajzPruefsummenErsteller
  {
    public string ErstellePruefsummeFuer(Kajz bon)
    {
      if (bon == null)
        return string.Empty;

      // Only kajz_zahlart_betrag is a nullable value type; changing the order of these lines
      // changes the resulting string.
      return this.WandleInString<byte>(nameof(bon.kajz_mandant), bon.kajz_mandant) +
        this.WandleInString<int>(nameof(bon.kajz_key_fili), bon.kajz_key_fili) +
        this.WandleInString<byte>(nameof(bon.kajz_kasse), bon.kajz_kasse) +
        this.WandleInString<string>(nameof(bon.kajz_kasse_id), bon.kajz_kasse_id) +
        this.WandleInString<int>(nameof(bon.kajz_key_kast), bon.kajz_key_kast) +
        this.WandleInString<string>(nameof(bon.kajz_zahlart_typ), bon.kajz_zahlart_typ) +
        this.WandleInString<string>(nameof(bon.kajz_zahlart_name), bon.kajz_zahlart_name) +
        this.WandleInString<decimal?>(nameof(bon.kajz_zahlart_betrag), bon.kajz_zahlart_betrag) +
        this.WandleInString<DateTime>(nameof(bon.kajz_anlagedatum), bon.kajz_anlagedatum);
    }
  }
}
