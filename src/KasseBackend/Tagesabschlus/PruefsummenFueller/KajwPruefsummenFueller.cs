/*
 * Seals the kajw rows of one closing with a checksum and a comparison value, and flags rows whose
 * stored values show a deviation. Each override fills one hook of PruefsummenFuellerBasis: reading
 * the kajw checksum fields, choosing rows to seal and rows to check, writing a checksum or a
 * deviation into a row, and saving the list through KajwImplementation. Rows are scoped by
 * _Mandant, _KeyFili, _Kasse and _KeyKast, which the base class holds.
 */
using System.Collections.Generic;
using ElvoNex;
using Implementationen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
  /// <summary>
  /// Diese Klasse dient dem Füllen der Prüfsummenfelder für die Tabelle "kajw" (KasseAbgestimmtWaehrung).
  /// </summary>
  public class KajwPruefsummenFueller : PruefsummenFuellerBasis<Kajw>, ITagesabschlussPruefsummenFueller
  {
    /// <summary>
    /// Uses a new KajwImplementation as service and leaves the other dependencies to the base
    /// constructor overload.
    /// </summary>
    public KajwPruefsummenFueller()
      : base(new KajwImplementation())
    {
    }

    /// <summary>
    /// Only a KajwImplementation works as service here, since both save methods cast _Service to it
    /// and throw InvalidCastException for any other type.
    /// </summary>
    public KajwPruefsummenFueller(IImplementation<Kajw> service, IHashErzeuger hashErzeuger,
                                    IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiberDatei)
      : base(service, hashErzeuger, memoryZipper, logSchreiberDatei)
    {
    }

    #region Überschriebene Methoden der PruefsummenFuellerBasis
    protected override string _ErmittlePruefsumme(Kajw pos)
    {
      return pos.kajw_pruefsumme;
    }

    protected override string _ErmittleVergleich(Kajw pos)
    {
      return pos.kajw_vergleich;
    }

    protected override bool _ErmittleAbweichung(Kajw pos)
    {
      return pos.kajw_abweichung;
    }

    protected override bool _RueckgabewertFuerFehlendeDatenBeiPruefsummenerstellung()
    {
      return true;
    }

    protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung()
    {
      // Selects rows of exactly this closing whose comparison value and checksum are both empty;
      // kajw_vergleich is matched through a convert to varchar(100) SQL expression, not the
      // property.
      return new List<Filterkriterium>
      {
        Filterkriterium.FilterkriteriumFuer<Kajw>(Filtertyp.Und, Operator.Gleich, k => k.kajw_mandant, _Mandant),
        Filterkriterium.FilterkriteriumFuer<Kajw>(Filtertyp.Und, Operator.Gleich, k => k.kajw_key_fili, _KeyFili),
        Filterkriterium.FilterkriteriumFuer<Kajw>(Filtertyp.Und, Operator.Gleich, k => k.kajw_kasse, _Kasse),
        Filterkriterium.FilterkriteriumFuer<Kajw>(Filtertyp.Und, Operator.Gleich, k => k.kajw_key_kast, _KeyKast),
        Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "convert(varchar(100), kajw_vergleich)", string.Empty),
        Filterkriterium.FilterkriteriumFuer<Kajw>(Filtertyp.Und, Operator.Gleich, k => k.kajw_pruefsumme, string.Empty)
      };
    }

    protected override void _TragePruefsummeEin(Kajw pos)
    {
      // Clearing the deviation flag before sealing ensures a row with a new checksum is never left
      // marked as deviating.
      pos.kajw_abweichung = false;
      pos.kajw_pruefsumme = _ErstellePruefsummeAus(pos);
      pos.kajw_vergleich = _ErstelleVergleichAus(pos);
      // Um zu gewährleisten, dass immer geschrieben wird (auch bei der Standard-DB-Implementation) als Status "Bearbeitet" setzen
      pos.Status = ElementStatus.GeaendertProgramm;
    }

    protected override FehlerObjekt _SpeicherePruefsummen(IList<Kajw> liste)
    {
      return ((KajwImplementation)_Service).SpeicherePruefsummen(new ServerParameter(), liste);
    }

    protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich()
    {
      // key_kast is compared with GroesserGleich, so this closing and every later one of the
      // register are checked, whether or not a checksum is already set.
      return new List<Filterkriterium>
      {
        Filterkriterium.FilterkriteriumFuer<Kajw>(Filtertyp.Und, Operator.Gleich, k => k.kajw_mandant, _Mandant),
        Filterkriterium.FilterkriteriumFuer<Kajw>(Filtertyp.Und, Operator.Gleich, k => k.kajw_key_fili, _KeyFili),
        Filterkriterium.FilterkriteriumFuer<Kajw>(Filtertyp.Und, Operator.Gleich, k => k.kajw_kasse, _Kasse),
        Filterkriterium.FilterkriteriumFuer<Kajw>(Filtertyp.Und, Operator.GroesserGleich, k => k.kajw_key_kast, _KeyKast)
      };
    }

    protected override void _TrageAbweichungEin(Kajw pos)
    {
      pos.kajw_abweichung = true;
      // Um zu gewährleisten, dass immer geschrieben wird (auch bei der Standard-DB-Implementation) als Status "Bearbeitet" setzen
      pos.Status = ElementStatus.GeaendertProgramm;
    }

    protected override FehlerObjekt _SpeichereAbweichungen(IList<Kajw> abweichungen)
    {
      // A new ServerParameter is built per call and the FehlerObjekt from the implementation is
      // returned as is.
      return ((KajwImplementation)_Service).SpeichereAbweichungen(new ServerParameter(), abweichungen);
    }
    #endregion
  }
}
