using ElvoNex.Datenzugriff;
using System.Collections.Generic;

namespace Implementationen
{
    /// <summary>
    /// Klasse KjrfImplementation erbt von der generischen Klasse ImplementationenBasis
    /// und implementiert das IKjrfService-Interface.
    /// </summary>
    public class KjrfImplementation : ImplementationenBasis<GlobaleDefinitionen.Kjrf, IKjrfMapper>, GlobaleDefinitionen.IKjrfService
    {
        /// <summary>
        /// Konstruktor der nichts macht(gleich Konstruktor der Basisklasse mit default-Parameter)
        /// </summary>
        public KjrfImplementation() : base(new KjrfMapper()) { }

        /// <summary>
        /// Konstruktor, setzt den Mapper für die Verbindung zur Datenbank
        /// </summary>
        /// <param name="mapper"></param>
        public KjrfImplementation(IKjrfMapper mapper) : base(mapper) { }

        /// <summary>
        /// Konstruktor, setzt den Mapper und die SessionFactory für die Verbindung zur Datenbank
        /// </summary>
        /// <param name="sessionFactory"></param>
        public KjrfImplementation(IKjrfMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory) { }

        /// <summary>
        /// Diese Methode speichert die Daten der Abweichungen für alle Bons in der Liste
        /// </summary>
        /// <param name="serverParameter">enthaelt alle wichtigen Informationen für den Server</param>
        /// <param name="abweichungen">Erwartet eine Liste von Abweichungen zum Speichern</param>
        /// <returns>Falls Fehler auftauchen, werden diese mit Einträgen von FehlerObjekt.FehlerNr zurückgeliefert</returns>
        public GlobaleDefinitionen.FehlerObjekt SpeichereAbweichungen(GlobaleDefinitionen.ServerParameter serverParameter, IList<GlobaleDefinitionen.Kjrf> abweichungen)
        {
            // Errors are gathered in one object, and errors returned for one deviation do not stop
            // the loop, so later deviations are still passed to the mapper.
            GlobaleDefinitionen.FehlerObjekt fehler = new GlobaleDefinitionen.FehlerObjekt();

            // A null list throws a NullReferenceException here. An empty list returns the new
            // error object with nothing added.
            foreach (GlobaleDefinitionen.Kjrf Abweichung in abweichungen)
            {
                // Each deviation is saved by its own mapper call.
                fehler.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, Abweichung));
            }

            return fehler;
        }

        /// <summary>
        /// Diese Methode speichert die Prüfsummen der Bons in der Liste
        /// </summary>
        /// <param name="serverParameter">enthaelt alle wichtigen Informationen für den Server</param>
        /// <param name="liste">Erwartet eine Liste von Bons zum Speichern der Prüfsummen</param>
        /// <returns>Falls Fehler auftauchen, werden diese mit Einträgen von FehlerObjekt.FehlerNr zurückgeliefert</returns>
        public GlobaleDefinitionen.FehlerObjekt SpeicherePruefsummen(GlobaleDefinitionen.ServerParameter serverParameter, IList<GlobaleDefinitionen.Kjrf> liste)
        {
            // Unlike SpeichereAbweichungen, the whole list goes to the mapper in a single call, so
            // the mapper decides how empty lists and failing entries are handled.
            return Mapper.SpeicherePruefsummen(serverParameter, liste);
        }
    }
}
