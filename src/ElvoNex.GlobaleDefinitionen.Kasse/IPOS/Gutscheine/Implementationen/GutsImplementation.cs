/*
 * Serves voucher records over the service contract: bulk creation of numbered vouchers, lookup by
 * voucher number, listing open voucher kinds, picking and reserving the next open voucher, and
 * saving with validation. Every database access goes through the mapper held by the base class.
 * The validator and the resource manager are injected and used only on the save paths. Service
 * methods report problems in a returned FehlerObjekt or as null rather than throwing. They write
 * exceptions to the log under the caller's user id, or the literal "UserId" when no parameter is
 * given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public class GutsImplementation : ImplementationenBasis<Guts, IGutsMapper>, IGutsService
    {
        /// <summary>
        /// Checks a voucher before Speichere hands it to the mapper; a voucher with validation
        /// errors is not written.
        /// </summary>
        private readonly IGutscheinValidator _Validator;
        /// <summary>
        /// Looks up user-facing error texts by resource key for the save paths.
        /// </summary>
        private readonly IWinWaResourcenManager _Resourcen;

        #region Konstruktoren

        /// <summary>
        /// Parameterless entry point that builds the concrete mapper, validator and resource
        /// manager itself; the other constructors take these from outside.
        /// </summary>
        public GutsImplementation() :

            this(
                new GutsMapper(),
                new GutscheinValidator(),
                new WinWaResourcenManager())
        {
        }

        public GutsImplementation(
                IGutsMapper mapper,
                IGutscheinValidator validator,
                IWinWaResourcenManager resourcen) :
            base(mapper)
        {
            _Validator = validator;
            _Resourcen = resourcen;
        }

        /// <summary>
        /// Like the constructor above, but also hands a session factory to the base class.
        /// </summary>
        public GutsImplementation(
            IGutsMapper mapper, 
            IDbSessionFactory sessionFactory, 
            IGutscheinValidator validator, 
            IWinWaResourcenManager resourcen)
            :
                base(mapper, sessionFactory)
        {
            _Validator = validator;
            _Resourcen = resourcen;
        }

        #endregion

        #region IGutsService

        /// <summary>
        /// Creates gutscheine.Anzahl vouchers in two phases: it first builds all records and checks
        /// each number against the database, then saves them only if no check failed. A duplicate
        /// therefore stops the batch before anything is written. Numbers are the prefix followed by
        /// the running number: Vorsatz "GS", Startnummer 100 and Anzahl 3 give GS100, GS101 and
        /// GS102.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt GutscheineErzeugen(ServerParameter parameter, NeueGutscheine gutscheine)
        {
            var fehler = new FehlerObjekt();
            var gutscheineFuerErstellung = new List<Guts>();
            var hatFehler = false;
            // Anzahl must lie between 1 and 1000; outside that range one error is added and
            // nothing is queried or saved.
            if (gutscheine.Anzahl < 1)
            {
                hatFehler = true;
                fehler.Add(new Fehler { Fehlermeldung = "Ungueltige Anzahl an Gutscheinen.", ImplementationsTyp = "GutsImplementation" });
            }
            if (gutscheine.Anzahl > 1000)
            {
                hatFehler = true;
                fehler.Add(new Fehler { Fehlermeldung = "Die Anzahl an Gutscheinen ist zu groß.", ImplementationsTyp = "GutsImplementation" });
            }
            if (!hatFehler)
            {
                for (var i = 0; i < gutscheine.Anzahl; i++)
                {
                    var gutscheinZumErstellen = new Guts();
                    gutscheinZumErstellen.guts_mandant = parameter.Mandant;
                    gutscheinZumErstellen.guts_betrag_erstellt = gutscheine.Wert;
                    gutscheinZumErstellen.guts_erzeugt = DateTime.Now;
                    // Every new voucher gets creator 0 and status 0, whatever the caller sends.
                    gutscheinZumErstellen.guts_erzeugt_von = 0;
                    gutscheinZumErstellen.guts_fuer_verkauf = gutscheine.GutscheineFuerVerkaufBestimmt;
                    gutscheinZumErstellen.guts_gueltig_bis = gutscheine.GueltigBis;
                    gutscheinZumErstellen.guts_gueltig_von = gutscheine.GueltigVon;
                    gutscheinZumErstellen.guts_key_fili = gutscheine.KassID;
                    gutscheinZumErstellen.guts_key_guta = gutscheine.GutaID;
                    gutscheinZumErstellen.guts_status = 0;
                    var gutscheinNummer = gutscheine.Vorsatz + (gutscheine.Startnummer + i).ToString();
                    // One query per number; the loop breaks at the first number already stored,
                    // and the records built before it are not saved.
                    var bereitsVorhanden = Mapper.HoleAlleFuerFilter(parameter, new List<Filterkriterium> { _GutscheinNummerIstGleich(gutscheinNummer) });
                    if (bereitsVorhanden.Count > 0)
                    {
                        hatFehler = true;
                        fehler.Add(new Fehler { Fehlermeldung = string.Format("Gutschein mit Nummer {0} bereits vorhanden.", gutscheinNummer) });
                        break;
                    }
                    gutscheinZumErstellen.guts_nummer = gutscheinNummer;
                    gutscheinZumErstellen.Status = ElementStatus.Neu;
                    gutscheineFuerErstellung.Add(gutscheinZumErstellen);
                }
                if (!hatFehler)
                {
                    // Each voucher is saved in its own call; mapper errors from one save are
                    // collected but do not stop the rest, so part of a batch can be written.
                    foreach (var gutscheinFuerErstellung in gutscheineFuerErstellung)
                    {
                        Mapper.Speichere(parameter, gutscheinFuerErstellung);
                        fehler.AddRange(Mapper.AktuelleFehlermeldungen.Fehlermeldungen);
                    }
                }
            }
            return fehler;
        }

        /// <summary>
        /// Returns the first voucher whose guts_nummer equals the given number, or null when none
        /// matches or the query throws; that exception is not logged.
        /// </summary>
        public Guts Hole(ServerParameter serverParameter, string gutscheinNummer)
        {
            try
            {
                return Mapper
                   .HoleAlleFuerFilter(serverParameter,
                   new List<Filterkriterium> { _GutscheinNummerIstGleich(gutscheinNummer) })
                   .FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        public List<Gutscheinart> OffeneGutscheinarten(ServerParameter serverParameter)
        {
            try
            {
                return Mapper.HoleOffeneGutscheinartenFuerFilter(serverParameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter == null ? "UserId" : serverParameter.UserId, "IPOS");
                return null;
            }
        }

        /// <summary>
        /// The amount arrives in cents and is turned into a decimal currency value, e.g. 2550
        /// becomes 25.50. A voucher found for that kind and amount is reserved at once, before the
        /// result is returned. When none is found the result carries a null voucher and no error.
        /// </summary>
        public OffenerGutscheinResult NaechsterOffenerGutschein(ServerParameter serverParameter, int gutscheinartKey, int betragErstelltInCent)
        {
            try
            {
                var betrag = ((decimal)betragErstelltInCent) / 100m;
                var offenerGutschein = Mapper
                   .HoleNaechstenOffenenGutscheinFuerFilter(serverParameter, gutscheinartKey, betrag);
                if (offenerGutschein != null)
                {
                    Mapper.ReserviereGutschein(serverParameter, gutscheinartKey, offenerGutschein.guts_key_guts);
                }
                return new OffenerGutscheinResult { OffenerGutschein = offenerGutschein };
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter == null ? "UserId" : serverParameter.UserId, "IPOS");
                // Failures come back as a result with error number WIPOS_0002 instead of an
                // exception.
                return new OffenerGutscheinResult{Fehler = new FehlerObjekt(ex.Message, ex.Message, FehlerNummer.WIPOS_0002)};
            }
        }

        /// <summary>
        /// Validation runs first, and the mapper is called only when the validator reports nothing;
        /// mapper errors are copied into the result. Any exception is swallowed and replaced by the
        /// resource text for a failed voucher creation.
        /// </summary>
        public override FehlerObjekt Speichere(ServerParameter serverParameter, Guts guts)
        {
            var fehler = new FehlerObjekt();
            try
            {
                fehler.AddRange(_Validator.Validate(guts).Fehlermeldungen);
                if (!fehler.HatFehler())
                {
                    Mapper.Speichere(serverParameter, guts);
                    if (Mapper.AktuelleFehlermeldungen.HatFehler())
                    {
                        fehler.AddRange(Mapper.AktuelleFehlermeldungen.Fehlermeldungen);
                    }
                }
                return fehler;
            }
            catch
            {
                fehler.Add("FehlerBeimErzeugendesGutscheins", _Resourcen["FehlerBeimErzeugendesGutscheins"]);
                return fehler;
            }
        }

        /// <summary>
        /// Equality filter on the guts_nummer column, shared by the duplicate check in
        /// GutscheineErzeugen and by Hole.
        /// </summary>
        private static Filterkriterium _GutscheinNummerIstGleich(string gutscheinNummer)
        {
            return new Filterkriterium
            {
                Filtertyp = Filtertyp.Keiner,
                Operator = Operator.Gleich,
                Tabellenfeld = "guts_nummer",
                Wert = gutscheinNummer
            };
        }


        #endregion

        #region Member

        /// <summary>
        /// Only vouchers with status Geaendert get the key check before the base save. On a key
        /// mismatch the first error's display text is logged and the base save is skipped. Errors
        /// from the base save are logged but still returned, and an exception is logged and turned
        /// into an error with the resource text.
        /// </summary>
        public override FehlerObjekt SpeichereOderAktualisiere(
            ServerParameter serverParameter,
            Guts guts, 
            IList<Filterkriterium> filterkriterien)
        {
            var fehler = new FehlerObjekt();
            try
            {
                if (guts.Status == ElementStatus.Geaendert)
                {
                    fehler = _PruefSchluessel(serverParameter, guts, filterkriterien);
                    if (fehler.HatFehler())
                    {
                        LogSchreiber.SchreibeLogEintrag(
                            LogLevel.Error,
                            fehler.Fehlermeldungen[0].Anzeigetext,
                            serverParameter == null ? "UserId" : serverParameter.UserId, 
                            "IPOS");
                        return fehler;
                    }
                }

                fehler.AddRange(base.SpeichereOderAktualisiere(serverParameter, guts, filterkriterien));
                if (fehler.HatFehler())
                {
                    LogSchreiber.SchreibeLogEintrag(
                        LogLevel.Error,
                        fehler.Fehlermeldungen.ToString(),
                        serverParameter == null ? "UserId" : serverParameter.UserId, 
                        "IPOS");
                }
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter == null ? "UserId" : serverParameter.UserId, "IPOS");
                fehler.Add(ex.Message, _Resourcen["FehlerBeimSpeichereOderAktualisiereGutschein"]);
            }
            
            return fehler;
        }

        /// <summary>
        /// Loads records with the caller's filter through the base class and compares the first hit
        /// with the voucher being saved; both guts_key_guts and guts_key_guta must match. No hit
        /// gives the general save error and a different key gives the key error. An empty
        /// FehlerObjekt lets the update go ahead.
        /// </summary>
        private FehlerObjekt _PruefSchluessel(ServerParameter serverParameter, Guts guts, IList<Filterkriterium> filterkriterien)
        {
            var fehler = new FehlerObjekt();
            var alleFuerFilter = HoleAlleFuerFilter(serverParameter, filterkriterien);
            if (alleFuerFilter == null || !alleFuerFilter.Any())
            {
                fehler.Add("FehlerBeimSpeichereOderAktualisiereGutschein", _Resourcen["FehlerBeimSpeichereOderAktualisiereGutschein"]);
            }
            var gutscheinabk = alleFuerFilter.FirstOrDefault();
            if (gutscheinabk == null)
            {
                fehler.Add("FehlerBeimSpeichereOderAktualisiereGutschein", _Resourcen["FehlerBeimSpeichereOderAktualisiereGutschein"]);
            }
            else if (gutscheinabk.guts_key_guts != guts.guts_key_guts || gutscheinabk.guts_key_guta != guts.guts_key_guta)
            {
                fehler.Add("KeyFehlerBeimSpeichereOderAktualisiereGutschein", _Resourcen["KeyFehlerBeimSpeichereOderAktualisiereGutschein"]);
            }
            return fehler;
            }

        #endregion
    }
}
