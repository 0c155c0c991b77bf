/*
 * Seals the kajs rows of one closing with a checksum and a comparison value, and flags rows whose
 * stored values show a deviation. PruefsummenFuellerBasis drives the work; this class maps its
 * hooks onto the kajs columns, gives the row filters for creating and for comparing, and saves
 * through KajsImplementation. Unlike the other fillers in this folder, it does not override
 * _RueckgabewertFuerFehlendeDatenBeiPruefsummenerstellung, and its comparison filter also requires
 * a booking day.
 */
using System.Collections.Generic;
using ElvoNex;
using Implementationen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
  /// <summary>
  /// Diese Klasse dient dem Füllen der Prüfsummenfelder für die Tabelle "kajs" (KassenjournalSumme).
  /// </summary>
  public class KajsPruefsummenFueller : PruefsummenFuellerBasis<Kajs>, ITagesabschlussPruefsummenFueller
  {
    /// <summary>
    /// Uses a new KajsImplementation as service; the other dependencies are left to the base
    /// constructor overload.
    /// </summary>
    public KajsPruefsummenFueller()
      : base(new KajsImplementation())
    {
    }

    /// <summary>
    /// Both save methods cast _Service to KajsImplementation, so a service of any other type throws
    /// InvalidCastException when saving.
    /// </summary>
    public KajsPruefsummenFueller(IImplementation<Kajs> service, IHashErzeuger hashErzeuger,
                                    IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiberDatei)
      : base(service, hashErzeuger, memoryZipper, logSchreiberDatei)
    {
    }

    #region Überschriebene Methoden der PruefsummenFuellerBasis

    protected override string _ErmittlePruefsumme(Kajs pos)
    {
      return pos.kajs_pruefsumme;
    }

    protected override string _ErmittleVergleich(Kajs pos)
    {
      return pos.kajs_vergleich;
    }

    protected override bool _ErmittleAbweichung(Kajs pos)
    {
      return pos.kajs_abweichung;
    }

    protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung()
    {
      // Only rows of exactly this closing whose comparison value and checksum are both still empty
      // are selected; kajs_vergleich is tested through a convert to varchar(100) SQL expression.
      return new List<Filterkriterium>
      {
        Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.Gleich, k => k.kajs_mandant, _Mandant),
        Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.Gleich, k => k.kajs_key_fili, _KeyFili),
        Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.Gleich, k => k.kajs_kasse, _Kasse),
        Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.Gleich, k => k.kajs_key_kast, _KeyKast),
        Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "convert(varchar(100), kajs_vergleich)", string.Empty),
        Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.Gleich, k => k.kajs_pruefsumme, string.Empty)
      };
    }

    protected override void _TragePruefsummeEin(Kajs pos)
    {
      // Resetting the deviation flag first means a row that gets a new checksum starts unflagged.
      pos.kajs_abweichung = false;
      pos.kajs_pruefsumme = _ErstellePruefsummeAus(pos);
      pos.kajs_vergleich = _ErstelleVergleichAus(pos);
      // Um zu gewährleisten, dass immer geschrieben wird (auch bei der Standard-DB-Implementation) als Status "Bearbeitet" setzen
      pos.Status = ElementStatus.GeaendertProgramm;
    }

    protected override FehlerObjekt _SpeicherePruefsummen(IList<Kajs> liste)
    {
      return ((KajsImplementation)_Service).SpeicherePruefsummen(new ServerParameter(), liste);
    }

    protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich()
    {
      // key_kast uses GroesserGleich, so this and all later closings of the register are compared;
      // rows without kajs_buchungstag are left out.
      return new List<Filterkriterium>
      {
        Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.Gleich, k => k.kajs_mandant, _Mandant),
        Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.Gleich, k => k.kajs_key_fili, _KeyFili),
        Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.Gleich, k => k.kajs_kasse, _Kasse),
        Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.GroesserGleich, k => k.kajs_key_kast, _KeyKast),
        Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.IstNichtNull, k => k.kajs_buchungstag, string.Empty)
      };
    }

    protected override void _TrageAbweichungEin(Kajs pos)
    {
      pos.kajs_abweichung = true;
      // Um zu gewährleisten, dass immer geschrieben wird (auch bei der Standard-DB-Implementation) als Status "Bearbeitet" setzen
      pos.Status = ElementStatus.GeaendertProgramm;
    }

    protected override FehlerObjekt _SpeichereAbweichungen(IList<Kajs> abweichungen)
    {
      // A new ServerParameter is created per call and the FehlerObjekt result is passed straight
      // back.
      return ((KajsImplementation)_Service).SpeichereAbweichungen(new ServerParameter(), abweichungen);
    }
    #endregion
  }
}
