/*
 * Builds a string for a Kajt record by appending WandleInString results for its 14 fields in a
 * fixed order; a null record gives an empty string.
 */
using GlobaleDefinitionen;
using System;

namespace ElvoNex.Kasse
{
  public class KajtPruefsummenErsteller : PruefsummenErstellerBasis, IKajtPruefsummenErsteller
  {
    public string ErstellePruefsummeFuer(Kajt bon)
    {
      if (bon == null)
        return string.Empty;

      // No value type here is nullable; only the string fields can be null. kajt_id and
      // kajt_zertifikat_laenge are ints, and kajt_anlagedatum is a plain DateTime. The order, with
      // kajt_key_kast before kajt_id and kajt_zertifikat after kajt_anlagedatum, shapes the result
      // and must stay as it is for the output to stay the same.
      return this.WandleInString<byte>(nameof(bon.kajt_mandant), bon.kajt_mandant)+
        this.WandleInString<int>(nameof(bon.kajt_key_fili), bon.kajt_key_fili) +
        this.WandleInString<byte>(nameof(bon.kajt_kasse), bon.kajt_kasse) +
        this.WandleInString<string>(nameof(bon.kajt_kasse_id),bon.kajt_kasse_id) +

        this.WandleInString<int>(nameof(bon.kajt_key_kast), bon.kajt_key_kast) +
        this.WandleInString<int>(nameof(bon.kajt_id),bon.kajt_id) +

        this.WandleInString<string>(nameof(bon.kajt_serial),bon.kajt_serial) +
        this.WandleInString<string>(nameof(bon.kajt_sig_algo),bon.kajt_sig_algo) +
        this.WandleInString<string>(nameof(bon.kajt_zeitformat),bon.kajt_zeitformat) +
        this.WandleInString<string>(nameof(bon.kajt_pd_encoding),bon.kajt_pd_encoding) +
        this.WandleInString<string>(nameof(bon.kajt_public_key),bon.kajt_public_key) +
        this.WandleInString<DateTime>(nameof(bon.kajt_anlagedatum),bon.kajt_anlagedatum) +
        this.WandleInString<string>(nameof(bon.kajt_zertifikat),bon.kajt_zertifikat) +
        this.WandleInString<int>(nameof(bon.kajt_zertifikat_laenge),bon.kajt_zertifikat_laenge);
    }
  }
}
