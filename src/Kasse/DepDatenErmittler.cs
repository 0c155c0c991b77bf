/*
 * Gathers signed receipt records (Kabs) and the card records (Kaut) they reference for one
 * mandant, branch key and till. Records are selected either by an inclusive date range or by an
 * inclusive id range whose bounds the Kabs service works out from a quarter end date. Each public
 * entry point first stores its parameters in instance fields, then calls
 * _SetzeDbVerbindungFuerKasse, fetches signatures, fetches card data for the card numbers in those
 * signatures, and finally calls _SetzeDbVerbindungZurueck. The "MitVerkaufsdaten" variants differ
 * only in which Kabs service query they use.
 */
using Implementationen;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoNex.Kasse
{
  public class DepDatenErmittler : KasseOdbcVerbindungBasis, IDepDatenErmittler
  {
    private readonly IKabsService _KabsService;
    private readonly IKautService _KautService;
    /// <summary>
    /// _Mandant, _KeyFili, _Kasse and _HoleMitVerkaufsdaten are overwritten at the start of every
    /// fetch by _UebernehmeParameter and read by all filter builders and service calls, so they
    /// must be set before any query is built.
    /// </summary>
    private byte _Mandant;
    private int _KeyFili;
    private byte _Kasse;
    private bool _HoleMitVerkaufsdaten;

    /// <summary>
    /// Uses the concrete Kabs and Kaut implementations; the other constructor takes the services
    /// directly.
    /// </summary>
    public DepDatenErmittler()
      : this(new KabsImplementation(), new KautImplementation())
    {
    }

    public DepDatenErmittler(IKabsService kabsService, IKautService kautService)
    {
      _KabsService = kabsService;
      _KautService = kautService;
    }

    public DepDaten ErmittleFuerZeitraum(byte mandant, int keyFili, byte kasse, DateTime datumVon, DateTime datumBis)
    {
      return _ErmittleFuerZeitraum(mandant, keyFili, kasse, datumVon, datumBis);
    }

    public DepDaten ErmittleFuerZeitraumMitVerkaufsdaten(byte mandant, int keyFili, byte kasse, DateTime datumVon, DateTime datumBis)
    {
      return _ErmittleFuerZeitraum(mandant, keyFili, kasse, datumVon, datumBis, true);
    }

    public DepDaten ErmittleFuerQuartalssicherung(byte mandant, int keyFili, byte kasse, DateTime datumBis)
    {
      return _ErmittleFuerQuartalssicherung(mandant, keyFili, kasse, datumBis);
    }

    public DepDaten ErmittleFuerQuartalssicherungMitVerkaufsdaten(byte mandant, int keyFili, byte kasse, DateTime datumBis)
    {
      return _ErmittleFuerQuartalssicherung(mandant, keyFili, kasse, datumBis, true);
    }

    /// <summary>
    /// The steps run in a fixed order: the card query depends on the signatures already fetched,
    /// and the connection reset comes after both queries.
    /// </summary>
    private DepDaten _ErmittleFuerZeitraum(byte mandant, int keyFili, byte kasse, DateTime datumVon, DateTime datumBis, bool mitVerkaufsdaten = false)
    {
      _UebernehmeParameter(mandant, keyFili, kasse, mitVerkaufsdaten);
      _SetzeDbVerbindungFuerKasse();
      var signaturen = _ErmittleSignaturenFuerZeitraum(datumVon, datumBis);
      var kartendaten = _ErmittleKartendatenFuer(signaturen);
      _SetzeDbVerbindungZurueck();
      return new DepDaten {BonSignaturen = signaturen, Kartendaten = kartendaten};
    }

    private IList<Kabs> _ErmittleSignaturenFuerZeitraum(DateTime datumVon, DateTime datumBis)
    {
      IList<Filterkriterium> filter = _ErstelleZeitraumfilterAus(datumVon, datumBis);
      IEnumerable<Kabs> enumSignaturen = _ErmittleSignaturenFuer(filter);

      // A null result from the service becomes an empty list, so _ErmittleKartendatenFuer can call
      // Any() without a null check.
      return enumSignaturen != null ? enumSignaturen.ToList() : new List<Kabs>();
    }

    private IEnumerable<Kabs> _ErmittleSignaturenFuer(IList<Filterkriterium> filter)
    {
      // The flag stored by _UebernehmeParameter picks the query. If the base class has not set
      // _ServerParameter, a default-constructed ServerParameter is passed instead.
      return _HoleMitVerkaufsdaten
        ? _KabsService.HoleAlleFuerFilterMitVerkaufsdaten(_ServerParameter ?? new ServerParameter(), filter)
        : _KabsService.HoleAlleFuerFilter(_ServerParameter ?? new ServerParameter(), filter);
    }

    private IList<Filterkriterium> _ErstelleZeitraumfilterAus(DateTime datumVon, DateTime datumBis)
    {
      // All five criteria are combined with Und, and both date bounds are inclusive. For example,
      // a record whose kabs_anlagedatum equals datumBis is included.
      IList<Filterkriterium> filter = new List<Filterkriterium>
                                      {
                                        Filterkriterium.FilterkriteriumFuer<Kabs>(Filtertyp.Und, Operator.Gleich, k => k.kabs_mandant, _Mandant),
                                        Filterkriterium.FilterkriteriumFuer<Kabs>(Filtertyp.Und, Operator.Gleich, k => k.kabs_key_fili, _KeyFili),
                                        Filterkriterium.FilterkriteriumFuer<Kabs>(Filtertyp.Und, Operator.Gleich, k => k.kabs_kasse, _Kasse),
                                        Filterkriterium.FilterkriteriumFuer<Kabs>(Filtertyp.Und, Operator.GroesserGleich, k => k.kabs_anlagedatum, datumVon),
                                        Filterkriterium.FilterkriteriumFuer<Kabs>(Filtertyp.Und, Operator.KleinerGleich, k => k.kabs_anlagedatum, datumBis)
                                      };

      return filter;
    }

    private DepDaten _ErmittleFuerQuartalssicherung(byte mandant, int keyFili, byte kasse, DateTime datumBis, bool mitVerkaufsdaten = false)
    {
      _UebernehmeParameter(mandant, keyFili, kasse, mitVerkaufsdaten);
      _SetzeDbVerbindungFuerKasse();
      var signaturen = _ErmittleSignaturenFuerQuartalssicherung(datumBis);
      var kartendaten = _ErmittleKartendatenFuer(signaturen);
      _SetzeDbVerbindungZurueck();
      return new DepDaten {BonSignaturen = signaturen, Kartendaten = kartendaten};
    }

    private IList<Kabs> _ErmittleSignaturenFuerQuartalssicherung(DateTime datumBis)
    {
      // If the service finds no start id, or no end id, the method returns an empty list without
      // running a Kabs query. The empty list then also skips the Kaut query.
      int? kabsIdVon = _ErmittleIdFuerStartQuartalssicherung(datumBis);
      if (kabsIdVon == null)
      {
        return new List<Kabs>();
      }

      int? kabsIdBis = _ErmittleIdFuerQuartalsende(datumBis);
      if (kabsIdBis == null)
      {
        return new List<Kabs>();
      }

      // The id bounds replace the date bounds here. The records still have to match the same
      // mandant, branch and till.
      IList<Filterkriterium> filter = _ErstelleFilterFuerIdAus(kabsIdVon.Value, kabsIdBis.Value);
      IEnumerable<Kabs> enumSignaturen = _ErmittleSignaturenFuer(filter);

      return enumSignaturen != null ? enumSignaturen.ToList() : new List<Kabs>();
    }

    private int? _ErmittleIdFuerStartQuartalssicherung(DateTime datumBis)
    {
      return _KabsService.ErmittleIdFuerStartQuartalssicherung(_ServerParameter ?? new ServerParameter(), _Mandant, _KeyFili, _Kasse, datumBis);
    }

    private int? _ErmittleIdFuerQuartalsende(DateTime datumBis)
    {
      return _KabsService.ErmittleIdFuerQuartalsende(_ServerParameter ?? new ServerParameter(), _Mandant, _KeyFili, _Kasse, datumBis);
    }

    private IList<Filterkriterium> _ErstelleFilterFuerIdAus(int kabsIdVon, int kabsIdBis)
    {
      // Both id bounds are inclusive. For example, kabsIdVon 100 and kabsIdBis 250 select ids 100
      // through 250 for this till.
      IList<Filterkriterium> filter = new List<Filterkriterium>
                                      {
                                        Filterkriterium.FilterkriteriumFuer<Kabs>(Filtertyp.Und, Operator.Gleich, k => k.kabs_mandant, _Mandant),
                                        Filterkriterium.FilterkriteriumFuer<Kabs>(Filtertyp.Und, Operator.Gleich, k => k.kabs_key_fili, _KeyFili),
                                        Filterkriterium.FilterkriteriumFuer<Kabs>(Filtertyp.Und, Operator.Gleich, k => k.kabs_kasse, _Kasse),
                                        Filterkriterium.FilterkriteriumFuer<Kabs>(Filtertyp.Und, Operator.GroesserGleich, k => k.kabs_id, kabsIdVon),
                                        Filterkriterium.FilterkriteriumFuer<Kabs>(Filtertyp.Und, Operator.KleinerGleich, k => k.kabs_id, kabsIdBis)
                                      };

      return filter;
    }

    private IList<Kaut> _ErmittleKartendatenFuer(IList<Kabs> signaturen)
    {
      // With no signatures there are no card numbers, so no SelectIn criterion is built from an
      // empty string and the Kaut service is not called.
      if (!signaturen.Any())
      {
        return new List<Kaut>();
      }

      return _ErmittleKartendatenFuer(_ErstelleKartenfilterAus(signaturen)).ToList();
    }

    private IEnumerable<Kaut> _ErmittleKartendatenFuer(IList<Filterkriterium> filter)
    {
      return _KautService.HoleAlleFuerFilter(_ServerParameter ?? new ServerParameter(), filter);
    }

    private IList<Filterkriterium> _ErstelleKartenfilterAus(IEnumerable<Kabs> signaturen)
    {
      // Sorts and de-duplicates the card numbers. For example, signatures with cards 7, 3 and 7
      // give the sequence 3, 7.
      IEnumerable<int> kartenNummern = signaturen.OrderBy(x => x.kabs_karte).Select(x => x.kabs_karte).Distinct();
      string kartenNrFilter = string.Empty;
      // Builds a comma-separated list, starting from an empty seed. Tracing 3, 7: "" becomes "3",
      // which becomes "3,7". A card number of 0 also works, because its text "0" is not empty.
      kartenNrFilter = kartenNummern.Aggregate(kartenNrFilter, (current, nr) => string.IsNullOrEmpty(current) ? nr.ToString() : current + "," + nr);

      IList<Filterkriterium> filter = new List<Filterkriterium>
                                      {
                                        Filterkriterium.FilterkriteriumFuer<Kaut>(Filtertyp.Und, Operator.Gleich, k => k.kaut_mandant, _Mandant),
                                        Filterkriterium.FilterkriteriumFuer<Kaut>(Filtertyp.Und, Operator.Gleich, k => k.kaut_key_fili, _KeyFili),
                                        Filterkriterium.FilterkriteriumFuer<Kaut>(Filtertyp.Und, Operator.Gleich, k => k.kaut_kasse, _Kasse),
                                        Filterkriterium.FilterkriteriumFuer<Kaut>(Filtertyp.Und, Operator.SelectIn, k => k.kaut_karte, kartenNrFilter)
                                      };

      return filter;
    }

    /// <summary>
    /// Every fetch call runs this first, so no values carry over from one call to the next.
    /// </summary>
    private void _UebernehmeParameter(byte mandant, int keyFili, byte kasse, bool mitVerkaufsdaten)
    {
      _Mandant = mandant;
      _KeyFili = keyFili;
      _Kasse = kasse;
      _HoleMitVerkaufsdaten = mitVerkaufsdaten;
    }

    /// <summary>
    /// Passes the base class's _DbZugriff to each service that is present and skips any service
    /// that is null.
    /// </summary>
    protected override void _InitialisiereImplementation()
    {
      if (_KabsService != null)
      {
        _KabsService.InitialisiereImplementation(_DbZugriff);
      }

      if (_KautService != null)
      {
        _KautService.InitialisiereImplementation(_DbZugriff);
      }
    }
  }
}
