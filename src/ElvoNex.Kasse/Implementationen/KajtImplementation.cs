/*
 * Service for Kajt records that hands persistence to an IKajtMapper held by the base class. The
 * parameterless constructor supplies a KajtMapper; the other constructors take a mapper and,
 * optionally, a session factory.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KajtImplementation : ImplementationenBasis<Kajt, IKajtMapper>, IKajtService
    {
        public KajtImplementation() : base(new KajtMapper())
        {
        }

        public KajtImplementation(IKajtMapper mapper) : base(mapper)
        {
        }

        public KajtImplementation(IKajtMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        public FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajt> abweichungen)
        {
            var ergebnis = new FehlerObjekt();
            // Each deviation is saved with its own mapper call, and the errors from every call are
            // merged into one result. An empty list gives an empty FehlerObjekt.
            foreach (var kajt in abweichungen)
            {
                ergebnis.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, kajt));
            }
            return ergebnis;
        }

        public FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajt> liste)
        {
            return Mapper.SpeicherePruefsummen(serverParameter, liste);
        }
    }
}
