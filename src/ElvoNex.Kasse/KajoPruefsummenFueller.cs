/*
 * Computes and checks checksums for Kajo journal rows. The public entry points first parse their
 * string arguments into private fields, which the filter builders and the hash and zip helpers
 * then read, so _UebernehmeParameter must run before any lookup. Writing switches to the register
 * or WinWa connection, loads matching rows, fills pruefsumme and then vergleich, saves the rows
 * and resets the connection. Checking loads rows from an id onward, rehashes them, flags
 * mismatches and saves only the flagged rows. The public methods log exceptions instead of
 * throwing them, and the bool methods return false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Kasse
{
    public class KajoPruefsummenFueller : KasseOdbcVerbindungBasis, IKajoPruefsummenFueller
    {
        /// <summary>
        /// Upper bound on HoleAlleFuerFilter calls per lookup: attempts 1, 2 and 3 are made, and a
        /// failure on attempt 3 is rethrown.
        /// </summary>
        private const int _MaxAnzahlVersuche = 3;
        private readonly IKajoService _KajoService;
        private readonly IHashErzeuger _HashErzeuger;
        private readonly IMemoryZipper _MemoryZipper;
        private readonly ILogSchreiberDatei _LogSchreiberDatei;
        /// <summary>
        /// Set by the latest _UebernehmeParameter call and reused by every filter and checksum
        /// helper, so overlapping calls on one instance would mix parameters.
        /// </summary>
        private int _Id;
        private byte _Mandant;
        private int _KeyFili;
        private byte _Kasse;
        private int _KeyKast;
        private string _BonNr;
        private string _Schluessel;
        /// <summary>
        /// Optional connection string. When it is blank, the WinWa path falls back to the DSN
        /// default.
        /// </summary>
        public string Connection { get; set; }

        public KajoPruefsummenFueller() : this(new KajoImplementation(), new HashErzeuger(), new MemoryZipper(), new LogSchreiberDatei())
        {
        }

        public KajoPruefsummenFueller(IKajoService kajoService, IHashErzeuger hashErzeuger, IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiber)
        {
            _KajoService = kajoService;
            _HashErzeuger = hashErzeuger;
            _MemoryZipper = memoryZipper;
            _LogSchreiberDatei = logSchreiber;
        }

        protected override void _InitialisiereImplementation()
        {
            // Passes the base class's _DbZugriff on to the Kajo service, which runs every query
            // and save in this class.
            _KajoService.InitialisiereImplementation(base._DbZugriff);
        }

        protected override void _SetzeDbVerbindungFuerWinwa()
        {
            if (!string.IsNullOrWhiteSpace(Connection))
                _StandardConnectionString = Connection;
            else
                _StandardConnectionString = "DSN=WinWa;";
            base._SetzeDbVerbindung();
        }

        public bool SchreibeFuerBonNr(string mandant, string keyFili, string kasse, string kassenStart, string bonNr, string schluessel)
        {
            _LogSchreiberDatei.SchreibeLogeintrag($"Kajo: Mandant {mandant}, KeyFili {keyFili}, Kasse {kasse}, Kassenstart {kassenStart}, BonNr {bonNr}");
            
            // A parsing failure returns false before any connection is switched or queried.
            if (!_UebernehmeParameter(mandant, keyFili, kasse, kassenStart, bonNr, schluessel))
                return false;

            try
            {
                return _SchreibeFuerBonNr();
            }
            catch (Exception ex)
            {
                _LogSchreiberDatei.SchreibeLogeintrag(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same flow as SchreibeFuerBonNr, but over the WinWa connection and without the initial
        /// log entry.
        /// </summary>
        public bool SchreibeFuerKassenBon(string mandant, string keyFili, string kasse, string kassenStart, string bonNr, string schluessel)
        {
            if (!_UebernehmeParameter(mandant, keyFili, kasse, kassenStart, bonNr, schluessel))
                return false;

            try
            {
                return _SchreibeFuerKassenBon();
            }
            catch (Exception ex)
            {
                _LogSchreiberDatei.SchreibeLogeintrag(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Takes an id instead of a register start and bon number; the rows checked are those from
        /// that id upward.
        /// </summary>
        public bool VergleichePruefsummenFuerImport(string mandant, string keyFili, string kasse, string id, string schluessel)
        {
            if (!_UebernehmeParameter(mandant, keyFili, kasse, id, schluessel)) return false;

            try
            {
                return _VergleichePruefsummenFuerImport();
            }
            catch (Exception ex)
            {
                _LogSchreiberDatei.SchreibeLogeintrag(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Checks an in-memory journal only. Mismatching rows are flagged and marked Geaendert, but
        /// nothing is saved, and errors are logged rather than reported to the caller.
        /// </summary>
        public void VergleichePruefsummenIn(IList<Kajo> kassenjournal, string schluessel)
        {
            try
            {
                _Schluessel = schluessel;
                _Vergleiche(kassenjournal);
            }
            catch (Exception ex)
            {
                _LogSchreiberDatei.SchreibeLogeintrag(ex.ToString());
            }
        }

        private bool _VergleichePruefsummenFuerImport()
        {
            _SetzeDbVerbindungFuerWinwa();
            var ergebnis = _Vergleiche();
            _SetzeDbVerbindungZurueck();
            return ergebnis;
        }

        /// <summary>
        /// Returns false when nothing was loaded, when saving the flagged rows fails, or when any
        /// row deviates. It returns true only when every loaded row still matches its stored
        /// checksum.
        /// </summary>
        private bool _Vergleiche()
        {
            var bons = _ErmittleZuPruefendeJournaldaten();
            if (bons == null || !bons.Any())
                return false;

            _Vergleiche(bons);

            var fehler = _SpeichereAbweichungenAus(bons);
            if (fehler.HatFehler())
            {
                _LogSchreiberDatei.SchreibeLogeintrag(fehler.ToString());
                return false;
            }

            return !bons.Any(x => x.abweichung);
        }

        private FehlerObjekt _SpeichereAbweichungenAus(IEnumerable<Kajo> bons)
        {
            // Only flagged rows are written. If no row deviates, no save call is made and an empty
            // FehlerObjekt is returned.
            var abweichungen = bons.Where(x => x.abweichung).ToList();
            return abweichungen.Any() 
                ? _KajoService.SpeichereAbweichungen(new ServerParameter(), abweichungen) 
                : new FehlerObjekt();
        }

        private void _Vergleiche(IEnumerable<Kajo> bons)
        {
            foreach (var bon in bons)
            {
                // The checksum is rebuilt from the row's ToString and the current key, so the key
                // passed in must be the one used when the checksum was written.
                var pruefsumme = _ErstellePruefsummeAus(bon);
                if (!bon.pruefsumme.Equals(pruefsumme))
                {
                    bon.abweichung = true;
                    bon.Status = ElementStatus.Geaendert;
                }
            }
        }

        private IList<Kajo> _ErmittleZuPruefendeJournaldaten()
        {
            // ANDs equality on mandant, keyfili and kasse with id >= _Id, so all rows from the
            // given id onward are checked.
            var filter = new List<Filterkriterium>()
            {
                Filterkriterium.FilterkriteriumFuer<Kajo>(Filtertyp.Und, Operator.Gleich, k => k.mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kajo>(Filtertyp.Und, Operator.Gleich, k => k.keyfili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kajo>(Filtertyp.Und, Operator.Gleich, k => k.kasse, _Kasse),
                Filterkriterium.FilterkriteriumFuer<Kajo>(Filtertyp.Und, Operator.GroesserGleich, k => k.id, _Id)
            };
            try
            {
                return _ErmittleZuPruefendeJournaldatenFuer(filter, 1);
            }
            catch (Exception ex)
            {
                _LogSchreiberDatei.SchreibeLogeintrag(ex.Message);
            }
            // Null signals a lookup that failed and was logged; _Vergleiche treats it the same as
            // an empty result.
            return null;
        }

        private ObservableCollection<Kajo> _ErmittleZuPruefendeJournaldatenFuer(IList<Filterkriterium> filter, int versuch)
        {
            try
            {
                return _KajoService.HoleAlleFuerFilter(new ServerParameter(), filter);
            }
            catch (Exception ex)
            {
                _LogSchreiberDatei.SchreibeLogeintrag($"Versuch {versuch}: HoleAlleFuerFilter: {ex}");
                if (versuch >= _MaxAnzahlVersuche)
                    throw new Exception(ex.Message, ex);
            }
            // The recursion carries the attempt number. A failure on attempt 1 retries with 2 and
            // then with 3; the third failure throws with the original exception as its inner
            // exception.
            return _ErmittleZuPruefendeJournaldatenFuer(filter, ++versuch);
        }

        private bool _SchreibeFuerBonNr()
        {
            // Uses the base class's register connection instead of WinWa; otherwise identical to
            // _SchreibeFuerKassenBon.
            _SetzeDbVerbindungFuerKasse();
            var ergebnis = _TragePruefsummenEin();
            _SetzeDbVerbindungZurueck();
            return ergebnis;
        }

        private bool _SchreibeFuerKassenBon()
        {
            _SetzeDbVerbindungFuerWinwa();
            var ergebnis = _TragePruefsummenEin();
            _SetzeDbVerbindungZurueck();
            return ergebnis;
        }

        private bool _TragePruefsummenEin()
        {
            var bons = _ErmittleJournaldaten();
            // Null means the lookup failed and gives false. An empty result means there is nothing
            // to fill and counts as success.
            if (bons == null) return false;
            if (!bons.Any()) return true;

            _LogSchreiberDatei.SchreibeLogeintrag($"Anzahl Datensätze Journaldaten: {bons.Count}");

            _TragePruefsummenEinIn(bons);

            var ergebnis = _Speichere(bons);
            if (ergebnis.HatFehler())
                _LogSchreiberDatei.SchreibeLogeintrag(ergebnis.ToString());

            return !ergebnis.HatFehler();
        }

        private FehlerObjekt _Speichere(IList<Kajo> bons)
        {
            return bons.Any() ? _KajoService.SpeichereListe(new ServerParameter(), bons) : new FehlerObjekt();
        }

        private void _TragePruefsummenEinIn(IList<Kajo> bons)
        {
            // This is only a warning: rows are recomputed and overwritten even if the fields are
            // already filled.
            if (bons.Any(x => !string.IsNullOrEmpty(x.pruefsumme) || !string.IsNullOrEmpty(x.vergleich)))
                _LogSchreiberDatei.SchreibeLogeintrag($"Prüfsumme oder Vergleich waren bereits gefüllt!");

            foreach (var kajo in bons)
            {
                // Resets the deviation flag and marks each row Geaendert before the save.
                // pruefsumme must be set before vergleich, because vergleich is built from it.
                kajo.abweichung = false;
                kajo.pruefsumme = _ErstellePruefsummeAus(kajo);
                kajo.vergleich = _ErstelleVergleichAus(kajo);
                kajo.Status = ElementStatus.Geaendert;
            }

            if (bons.Any(x => string.IsNullOrEmpty(x.pruefsumme) || string.IsNullOrEmpty(x.vergleich)))
                _LogSchreiberDatei.SchreibeLogeintrag($"Prüfsumme oder Vergleich fehlerhaft nach Erstellung neuer Prüfsummen!");
        }

        private string _ErstelleVergleichAus(Kajo bon)
        {
            // Concatenates the row's ToString with the string WandleInString returns for
            // pruefsumme, then zips the result with the key.
            var gesamt = bon + bon.WandleInString(nameof(bon.pruefsumme), bon.pruefsumme);
            return _MemoryZipper.Zippe(_Schluessel, gesamt);
        }

        private string _ErstellePruefsummeAus(Kajo bon)
        {
            // Keyed hash of ToString. Both writing and checking go through this method, so their
            // results stay comparable.
            return _HashErzeuger.ErzeugeFuer(bon.ToString(), _Schluessel);
        }

        private IList<Kajo> _ErmittleJournaldaten()
        {
            // OR group: rows whose pruefsumme equals String.Empty, or whose vergleich has a first
            // character equal to it. The SUBSTRING expression is passed as raw column text.
            var kajoFilter = new List<Filterkriterium>()
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Gleich, "SUBSTRING(vergleich, 1, 1)", String.Empty),
                Filterkriterium.FilterkriteriumFuer<Kajo>(Filtertyp.Oder, Operator.Gleich, k => k.pruefsumme, String.Empty)
            };

            // The AND terms pin one bon by mandant, keyfili, kasse, keykast and lfdnr. lfdnr is
            // compared with the unparsed bon number string.
            var filter = new List<Filterkriterium>()
            {
                Filterkriterium.FilterkriteriumFuer<Kajo>(Filtertyp.Und, Operator.Gleich, k => k.mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kajo>(Filtertyp.Und, Operator.Gleich, k => k.keyfili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kajo>(Filtertyp.Und, Operator.Gleich, k => k.kasse, _Kasse),
                Filterkriterium.FilterkriteriumFuer<Kajo>(Filtertyp.Und, Operator.Gleich, k => k.keykast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer<Kajo>(Filtertyp.Und, Operator.Gleich, k => k.lfdnr, _BonNr),
            };
            // Nests the OR group as a single AND term, so the query is the five equalities AND the
            // OR group.
            filter.Add(new Filterkriterium()
            {
                Filtertyp = Filtertyp.Und,
                Operator = Operator.Gleich,
                FilterListe = kajoFilter
            });
            
            try
            {
                return _ErmittleJournaldatenFuer(filter, 1);
            }
            catch (Exception ex)
            {
                _LogSchreiberDatei.SchreibeLogeintrag(ex.Message);
            }
            return null;
        }

        private IList<Kajo> _ErmittleJournaldatenFuer(IList<Filterkriterium> filter, int versuch)
        {
            try
            {
                return _KajoService.HoleAlleFuerFilter(new ServerParameter(), filter);
            }
            catch (Exception ex)
            {
                _LogSchreiberDatei.SchreibeLogeintrag($"Versuch {versuch}: HoleAlleFuerFilter: {ex}");
                if (versuch >= _MaxAnzahlVersuche)
                    throw new Exception(ex.Message, ex);
            }
            return _ErmittleJournaldatenFuer(filter, ++versuch);
        }

        private bool _UebernehmeParameter(string mandant, string keyFili, string kasse, string kassenStart, string bonNr, string schluessel)
        {
            // Parsing short-circuits. For example, mandant "300" overflows byte, so _KeyFili,
            // _Kasse and _KeyKast keep their previous values; _BonNr and _Schluessel are still
            // overwritten.
            var ergebnis = byte.TryParse(mandant, out _Mandant);
            ergebnis = ergebnis && int.TryParse(keyFili, out _KeyFili);
            ergebnis = ergebnis && byte.TryParse(kasse, out _Kasse);
            ergebnis = ergebnis && int.TryParse(kassenStart, out _KeyKast);
            _BonNr = bonNr;
            _Schluessel = schluessel;
            return ergebnis;
        }

        /// <summary>
        /// Same as the overload above, but the id goes into _Id. _BonNr and _KeyKast are not
        /// touched and keep values from earlier calls.
        /// </summary>
        private bool _UebernehmeParameter(string mandant, string keyFili, string kasse, string id, string schluessel)
        {
            var ergebnis = byte.TryParse(mandant, out _Mandant);
            ergebnis = ergebnis && int.TryParse(keyFili, out _KeyFili);
            ergebnis = ergebnis && byte.TryParse(kasse, out _Kasse);
            ergebnis = ergebnis && int.TryParse(id, out _Id);
            _Schluessel = schluessel;
            return ergebnis;
        }
    }
}
