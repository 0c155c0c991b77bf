/*
 * Service layer for Kjkm that passes each call to the IKjkmMapper kept by ImplementationenBasis.
 * The parameterless constructor creates a KjkmMapper; the others take an injected mapper and
 * optionally a session factory. Only the read is guarded against exceptions. In both write
 * methods, mapper exceptions reach the caller.
 */
using System;
using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KjkmImplementation
        : ImplementationenBasis<Kjkm, IKjkmMapper>, IKjkmService
    {
        public KjkmImplementation()
            : base(new KjkmMapper())
        {
        }

        public KjkmImplementation(IKjkmMapper mapper)
            : base(mapper)
        {
        }

        public KjkmImplementation(IKjkmMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        public ObservableCollection<Kjkm> HoleBelegKopfdaten(ServerParameter serverParameter, System.Collections.Generic.IList<Filterkriterium> filterkriterien)
        {
            try
            {
                return Mapper.HoleBelegKopfdaten(serverParameter, filterkriterien);
            }
            catch (Exception ex)
            {
                // The exception is logged with the caller's UserId, and an empty collection is
                // returned in place of an error. An empty result can therefore mean either that
                // nothing matched or that the query failed.
                ElvoNex.LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                return new ObservableCollection<Kjkm>();
            }

        }

        public FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, System.Collections.Generic.IList<Kjkm> abweichungen)
        {
            FehlerObjekt fehlerListe = new FehlerObjekt();
            foreach (Kjkm abweichung in abweichungen)
            {
                // Issues one mapper call per element and merges every returned error into one
                // FehlerObjekt. An empty list yields an empty FehlerObjekt; a null list throws at
                // the foreach.
                fehlerListe.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, abweichung));
            }

            return fehlerListe;
        }

        public FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, System.Collections.Generic.IList<Kjkm> liste)
        {
            // Unlike the per-element deviation save above, the whole list goes to the mapper in a
            // single call.
            return Mapper.SpeicherePruefsummen(serverParameter, liste);
        }
    }
}
