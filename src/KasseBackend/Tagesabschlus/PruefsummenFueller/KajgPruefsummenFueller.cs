/*
 * Seals the kajg rows of one closing with a checksum and a comparison value, and flags rows whose
 * stored values show a deviation. The class only supplies the hooks of PruefsummenFuellerBasis:
 * reading the three checksum fields, choosing rows for creation and for comparison, writing a
 * checksum or a deviation into a row, and saving each list through KajgImplementation. The filter
 * values _Mandant, _KeyFili, _Kasse and _KeyKast come from the base class.
 */
using System.Collections.Generic;
using ElvoNex;
using Implementationen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
  /// <summary>
  /// Diese Klasse dient dem Füllen der Prüfsummenfelder für die Tabelle "kajg" (KasseAbgestimmtGrund).
  /// </summary>
  public class KajgPruefsummenFueller : PruefsummenFuellerBasis<Kajg>, ITagesabschlussPruefsummenFueller
  {
    /// <summary>
    /// Uses a new KajgImplementation as service and leaves the other dependencies to the base
    /// constructor overload.
    /// </summary>
    public KajgPruefsummenFueller()
      : base(new KajgImplementation())
    {
    }

    /// <summary>
    /// The service passed here must be a KajgImplementation, because both save methods cast
    /// _Service to that type and would throw InvalidCastException for any other
    /// IImplementation&lt;Kajg&gt;.
    /// </summary>
    public KajgPruefsummenFueller(IImplementation<Kajg> service, IHashErzeuger hashErzeuger,
                                    IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiberDatei)
      : base(service, hashErzeuger, memoryZipper, logSchreiberDatei)
    {
    }

    #region Überschriebene Methoden der PruefsummenFuellerBasis
    protected override string _ErmittlePruefsumme(Kajg pos)
    {
      return pos.kajg_pruefsumme;
    }

    protected override string _ErmittleVergleich(Kajg pos)
    {
      return pos.kajg_vergleich;
    }

    protected override bool _ErmittleAbweichung(Kajg pos)
    {
      return pos.kajg_abweichung;
    }

    protected override bool _RueckgabewertFuerFehlendeDatenBeiPruefsummenerstellung()
    {
      return true;
    }

    protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung()
    {
      // Selects only rows of exactly this closing (same mandant, filiale, register and key_kast)
      // that have neither a comparison value nor a checksum yet; kajg_vergleich is matched through
      // a convert to varchar(100) SQL expression instead of the property.
      return new List<Filterkriterium>
      {
        Filterkriterium.FilterkriteriumFuer<Kajg>(Filtertyp.Und, Operator.Gleich, k => k.kajg_mandant, _Mandant),
        Filterkriterium.FilterkriteriumFuer<Kajg>(Filtertyp.Und, Operator.Gleich, k => k.kajg_key_fili, _KeyFili),
        Filterkriterium.FilterkriteriumFuer<Kajg>(Filtertyp.Und, Operator.Gleich, k => k.kajg_kasse, _Kasse),
        Filterkriterium.FilterkriteriumFuer<Kajg>(Filtertyp.Und, Operator.Gleich, k => k.kajg_key_kast, _KeyKast),
        Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "convert(varchar(100), kajg_vergleich)", string.Empty),
        Filterkriterium.FilterkriteriumFuer<Kajg>(Filtertyp.Und, Operator.Gleich, k => k.kajg_pruefsumme, string.Empty)
      };
    }

    protected override void _TragePruefsummeEin(Kajg pos)
    {
      // The deviation flag is cleared before the new checksum and comparison value are built, so a
      // freshly sealed row never keeps an old deviation.
      pos.kajg_abweichung = false;
      pos.kajg_pruefsumme = _ErstellePruefsummeAus(pos);
      pos.kajg_vergleich = _ErstelleVergleichAus(pos);
      // Um zu gewährleisten, dass immer geschrieben wird (auch bei der Standard-DB-Implementation) als Status "Bearbeitet" setzen
      pos.Status = ElementStatus.GeaendertProgramm;
    }

    protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich()
    {
      // Here key_kast uses GroesserGleich, so this closing and every later one of the register are
      // checked, and rows are not limited to empty checksums.
      return new List<Filterkriterium>
      {
        Filterkriterium.FilterkriteriumFuer<Kajg>(Filtertyp.Und, Operator.Gleich, k => k.kajg_mandant, _Mandant),
        Filterkriterium.FilterkriteriumFuer<Kajg>(Filtertyp.Und, Operator.Gleich, k => k.kajg_key_fili, _KeyFili),
        Filterkriterium.FilterkriteriumFuer<Kajg>(Filtertyp.Und, Operator.Gleich, k => k.kajg_kasse, _Kasse),
        Filterkriterium.FilterkriteriumFuer<Kajg>(Filtertyp.Und, Operator.GroesserGleich, k => k.kajg_key_kast, _KeyKast)
      };
    }

    protected override void _TrageAbweichungEin(Kajg pos)
    {
      pos.kajg_abweichung = true;
      // Um zu gewährleisten, dass immer geschrieben wird (auch bei der Standard-DB-Implementation) als Status "Bearbeitet" setzen
      pos.Status = ElementStatus.GeaendertProgramm;
    }

    protected override FehlerObjekt _SpeicherePruefsummen(IList<Kajg> liste)
    {
      // Builds a new ServerParameter for each call and hands back the implementation's
      // FehlerObjekt unchanged.
      return ((KajgImplementation)_Service).SpeicherePruefsummen(new ServerParameter(), liste);
    }

    protected override FehlerObjekt _SpeichereAbweichungen(IList<Kajg> abweichungen)
    {
      return ((KajgImplementation)_Service).SpeichereAbweichungen(new ServerParameter(), abweichungen);
    }
    #endregion
  }
}
