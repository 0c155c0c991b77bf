/*
 * Service layer for Kjkz that forwards its methods to the IKjkzMapper held by
 * ImplementationenBasis. The constructors either create a KjkzMapper or accept an injected mapper,
 * optionally with a session factory for the base. The read catches and logs exceptions, while the
 * two writes let them propagate.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KjkzImplementation
        : ImplementationenBasis<Kjkz, IKjkzMapper>, IKjkzService
    {
        public KjkzImplementation()
            : base(new KjkzMapper())
        {
        }

        public KjkzImplementation(IKjkzMapper mapper)
            : base(mapper)
        {
        }

        public KjkzImplementation(IKjkzMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        public ObservableCollection<Kjkz> HoleBelegdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            try
            {
                return Mapper.HoleBelegdaten(serverParameter, filterkriterien);
            }
            catch (Exception ex)
            {
                // Logs the exception with serverParameter.UserId and returns an empty collection.
                // Callers see the same result for a failed query as for one with no rows.
                ElvoNex.LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                return new ObservableCollection<Kjkz>();
            }
        }

        public FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, System.Collections.Generic.IList<Kjkz> abweichungen)
        {
            FehlerObjekt fehlerListe = new FehlerObjekt();
            foreach (Kjkz abweichung in abweichungen)
            {
                // Each deviation is saved by its own mapper call, and the errors are accumulated
                // in order. No exception handling happens here, so one failing element stops the
                // loop and discards the errors collected so far.
                fehlerListe.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, abweichung));
            }

            return fehlerListe;
        }

        public FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, System.Collections.Generic.IList<Kjkz> liste)
        {
            // The whole list is handed to the mapper at once, with no catch in between.
            return Mapper.SpeicherePruefsummen(serverParameter, liste);
        }
    }
}
