/*
 * Data service for Kajo records, built on a Kajo mapper. SpeichereAbweichungen saves each
 * deviation through the mapper and collects every mapper error into one FehlerObjekt.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace Implementationen
{
    public class KajoImplementation : ImplementationenBasis<Kajo, IKajoMapper>, IKajoService
    {
        public KajoImplementation()
            : base(new KajoMapper())
        { }
        public KajoImplementation(IKajoMapper mapper)
            : base(mapper)
        { }
        public KajoImplementation(IKajoMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        { }
        public FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajo> abweichungen)
        {
            FehlerObjekt fehler = new FehlerObjekt();
            // A failed deviation does not stop the loop. An empty list returns an error object
            // with no errors.
            foreach (Kajo abweichung in abweichungen)
            {
                fehler.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, abweichung));
            }
            return fehler;
        }
    }
}
