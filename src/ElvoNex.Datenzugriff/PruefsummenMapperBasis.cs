using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Diese Klasse ist verantwortlich für die Verwaltung der Daten für die Kassengenerierten Pruefsummen
    /// Verarbeitet werden dabei nur Programm erzeugte Objekte, bestehende Objekte werden
    /// übersprungen
    /// </summary>
    /// <typeparam name="T1">Die entsprechenden Datentypen knabs oder Kabz.</typeparam>
    public abstract class PruefsummenMapperBasis<T1> : DatenMapper<T1>
      where T1 : class, IAbbildung
    {
        /// <summary>
        /// Erstellt die Parameter für das Speichern vom Abweichungen
        /// </summary>
        /// <param name="element">Eintrag mit der Kassenseitig gebildeten Pruefsumme sowie den Bezug auf das entsprechende FENNEBEX-Bon/Kassenabschluss</param>
        /// <returns>Die passenden Parameter für die SQL-Abfrage</returns>
        protected abstract IDataParameter[] _ErstelleParameterListeFuerAbweichung(T1 element);

        /// <summary>
        /// Erstellt den SQL-Code für das Speichern vom Abweichungen
        /// </summary>
        /// <returns>Der SQL-Code zum Speichern der Abweichungen</returns>
        protected abstract string _ErstelleStatementFuerAbweichung();

        /// <summary>
        /// Erstellt die SQL-Anweisung für das Verarbeiten der Programm erzeugten KABZ bzw. KABS
        /// </summary>
        /// <returns>Der entsprechende SQL-Code</returns>
        protected abstract string _ErstelleStatementFuerPruefsummen();

        /// <summary>
        /// Erstellt die zugehörende Liste von Parametern für die einzelnen KABZ bzw. KABS übergeben
        /// </summary>
        /// <param name="element">Das KABZ oder KABS Elemente</param>
        /// <returns>Eine Liste von Parametern</returns>
        protected abstract IDataParameter[] _ErstelleParameterListeFuerPruefsummen(T1 element);

        /// <summary>
        /// Setzter her für den Listenverarbeiter.
        /// </summary>
        public IDatenMapperListenVerarbeitung<T1> ListenVerarbeitung
        {
            // Set-only. SpeicherePruefsummen dereferences _ListenVerarbeitung without a null
            // check, so it must be assigned before saving.
            set
            {
                _ListenVerarbeitung = value;
            }
        }

        /// <summary>
        /// Speichert die Abweichung für die Pruefsumme
        /// </summary>
        /// <param name="serverParameter">Die globalen Parameter.</param>
        /// <param name="element">Eintrag mit der Kassenseitig generierten Pruefsumme</param>
        /// <returns>Fehlerobjekt.</returns>
        public FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, T1 element)
        {
            // Errors arrive through AktuelleFehlermeldungen, not a return value. A null message
            // object is reported as an empty FehlerObjekt.
            _FuehreSqlStatementAus(serverParameter,
                                   _ErstelleParameterListeFuerAbweichung(element),
                                   _ErstelleStatementFuerAbweichung());
            return AktuelleFehlermeldungen ?? new FehlerObjekt();
        }

        /// <summary>
        /// Speichert eine Liste von Programm erzeugten Pruefsummen (KABZ, KABS)
        /// </summary>
        /// <param name="serverParameter">Die globalen Parameter.</param>
        /// <param name="elemente">Die Liste der KABZ bzw. KABS</param>
        /// <returns>Fehlerobjekt.</returns>
        public FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<T1 > elemente)
        {
            // Must run before any element is handed over, so the statement and the batch limits
            // from Abfragen are in place.
            _ListenVerarbeitung.Initialisiere(serverParameter, Abfragen.MaxUpdateStat, Abfragen.MaxParameter, Abfragen.MaxVersuche, _ErstelleStatementFuerPruefsummen());
            // Only elements with status GeaendertProgramm are saved. Others are skipped without a
            // message. With no such element, nothing is queued, but the flush below still runs if
            // there are no errors.
            _SpeichereAPruefsummenFuer(serverParameter, elemente.Where(x => x.Status == ElementStatus.GeaendertProgramm).ToList());
            return AktuelleFehlermeldungen ?? new FehlerObjekt();
        }

        /// <summary>
        /// Fills the list processor first. Outstanding changes are flushed only if filling produced
        /// no error.
        /// </summary>
        private void _SpeichereAPruefsummenFuer(ServerParameter serverParameter, IEnumerable<T1> liste)
        {
            _FuelleListenverarbeiter(serverParameter, liste);

            if (!_ListenVerarbeitung.AktuelleFehlermeldungen.HatFehler())
            {
                _ListenVerarbeitung.FuehreAusstehendeAenderungenDurch();
            }

            // Errors from the list processor are copied into this mapper's own messages so callers
            // see them.
            if (!_ListenVerarbeitung.AktuelleFehlermeldungen.HatFehler()) return;
            _ErweitereAktuelleFehlermeldungenUm(_ListenVerarbeitung.AktuelleFehlermeldungen);
        }

        /// <summary>
        /// Per element the order is prepare, validate, then queue parameters. The loop stops at the
        /// first element that raises an error, and later elements are never queued.
        /// </summary>
        private void _FuelleListenverarbeiter(ServerParameter serverParameter, IEnumerable<T1> liste)
        {
            foreach (var element in liste)
            {
                _BereiteElementVor(serverParameter, element);

                // AktuelleFehlermeldungen can be null until a message is recorded, hence the null
                // check.
                if (AktuelleFehlermeldungen != null && AktuelleFehlermeldungen.HatFehler())
                {
                    return;
                }

                _FuehrePruefungenDurch(element);
                if (AktuelleFehlermeldungen != null && AktuelleFehlermeldungen.HatFehler())
                {
                    return;
                }

                _ListenVerarbeitung.Verarbeite(_ErstelleParameterListeFuerPruefsummen(element));
                if (!_ListenVerarbeitung.AktuelleFehlermeldungen.HatFehler()) continue;
                _ErweitereAktuelleFehlermeldungenUm(_ListenVerarbeitung.AktuelleFehlermeldungen);
                return;
            }
        }
    }
}
