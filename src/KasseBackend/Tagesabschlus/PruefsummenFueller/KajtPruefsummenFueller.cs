/*
 * Seals the kajt rows of one closing with a checksum and a comparison value, and flags rows whose
 * stored values show a deviation. The class implements the hooks of PruefsummenFuellerBasis for
 * kajt: field access for checksum, comparison value and deviation flag, the filters that pick rows
 * to seal and rows to check, the writes into a row, and saving through KajtImplementation. The
 * filter values _Mandant, _KeyFili, _Kasse and _KeyKast are state of the base class.
 */
using System.Collections.Generic;
using ElvoNex;
using Implementationen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
  /// <summary>
  /// Diese Klasse dient dem Füllen der Prüfsummenfelder für die Tabelle "kajt".
  /// </summary>
  public class KajtPruefsummenFueller : PruefsummenFuellerBasis<Kajt>, ITagesabschlussPruefsummenFueller
  {
    /// <summary>
    /// Supplies a new KajtImplementation; the base class receives no further dependencies from this
    /// overload.
    /// </summary>
    public KajtPruefsummenFueller()
      : base(new KajtImplementation())
    {
    }

    /// <summary>
    /// The injected service has to be a KajtImplementation, since both save methods cast _Service
    /// and would otherwise throw InvalidCastException.
    /// </summary>
    public KajtPruefsummenFueller(IImplementation<Kajt> service, IHashErzeuger hashErzeuger,
                                    IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiberDatei)
      : base(service, hashErzeuger, memoryZipper, logSchreiberDatei)
    {
    }

    #region Überschriebene Methoden der PruefsummenFuellerBasis
    protected override string _ErmittlePruefsumme(Kajt pos)
    {
      return pos.kajt_pruefsumme;
    }

    protected override string _ErmittleVergleich(Kajt pos)
    {
      return pos.kajt_vergleich;
    }

    protected override bool _ErmittleAbweichung(Kajt pos)
    {
      return pos.kajt_abweichung;
    }

    protected override bool _RueckgabewertFuerFehlendeDatenBeiPruefsummenerstellung()
    {
      return true;
    }

    protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung()
    {
      // Narrows creation to rows of exactly this closing that carry neither a comparison value nor
      // a checksum, so rows already sealed are left out; kajt_vergleich is matched via a convert
      // to varchar(100) expression.
      return new List<Filterkriterium>
      {
        Filterkriterium.FilterkriteriumFuer<Kajt>(Filtertyp.Und, Operator.Gleich, k => k.kajt_mandant, _Mandant),
        Filterkriterium.FilterkriteriumFuer<Kajt>(Filtertyp.Und, Operator.Gleich, k => k.kajt_key_fili, _KeyFili),
        Filterkriterium.FilterkriteriumFuer<Kajt>(Filtertyp.Und, Operator.Gleich, k => k.kajt_kasse, _Kasse),
        Filterkriterium.FilterkriteriumFuer<Kajt>(Filtertyp.Und, Operator.Gleich, k => k.kajt_key_kast, _KeyKast),
        Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "convert(varchar(100), kajt_vergleich)", string.Empty),
        Filterkriterium.FilterkriteriumFuer<Kajt>(Filtertyp.Und, Operator.Gleich, k => k.kajt_pruefsumme, string.Empty)
      };
    }

    protected override void _TragePruefsummeEin(Kajt pos)
    {
      // The flag is set to false before the checksum and comparison value are built and written.
      pos.kajt_abweichung = false;
      pos.kajt_pruefsumme = _ErstellePruefsummeAus(pos);
      pos.kajt_vergleich = _ErstelleVergleichAus(pos);
      // Um zu gewährleisten, dass immer geschrieben wird (auch bei der Standard-DB-Implementation) als Status "Bearbeitet" setzen
      pos.Status = ElementStatus.GeaendertProgramm;
    }

    protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich()
    {
      // With GroesserGleich on key_kast, rows of this closing and of all later closings of the
      // same register are checked.
      return new List<Filterkriterium>
      {
        Filterkriterium.FilterkriteriumFuer<Kajt>(Filtertyp.Und, Operator.Gleich, k => k.kajt_mandant, _Mandant),
        Filterkriterium.FilterkriteriumFuer<Kajt>(Filtertyp.Und, Operator.Gleich, k => k.kajt_key_fili, _KeyFili),
        Filterkriterium.FilterkriteriumFuer<Kajt>(Filtertyp.Und, Operator.Gleich, k => k.kajt_kasse, _Kasse),
        Filterkriterium.FilterkriteriumFuer<Kajt>(Filtertyp.Und, Operator.GroesserGleich, k => k.kajt_key_kast, _KeyKast)
      };
    }

    protected override void _TrageAbweichungEin(Kajt pos)
    {
      pos.kajt_abweichung = true;
      // Um zu gewährleisten, dass immer geschrieben wird (auch bei der Standard-DB-Implementation) als Status "Bearbeitet" setzen
      pos.Status = ElementStatus.GeaendertProgramm;
    }

    protected override FehlerObjekt _SpeicherePruefsummen(IList<Kajt> liste)
    {
      // Each call builds its own ServerParameter and returns the implementation's FehlerObjekt
      // unchanged.
      return ((KajtImplementation)_Service).SpeicherePruefsummen(new ServerParameter(), liste);
    }

    protected override FehlerObjekt _SpeichereAbweichungen(IList<Kajt> abweichungen)
    {
      return ((KajtImplementation)_Service).SpeichereAbweichungen(new ServerParameter(), abweichungen);
    }
    #endregion
  }
}
