/*
 * A service for Kjkt records that hands checksum and deviation writes to its IKjktMapper. Without
 * an argument, it creates a KjktMapper itself.
 */
namespace Implementationen
{
    using ElvoNex.Datenzugriff;
    using GlobaleDefinitionen;
    using System.Collections.Generic;

    public class KjktImplementation : ImplementationenBasis<Kjkt, IKjktMapper>, IKjktService, IImplementation<Kjkt>
    {
        public KjktImplementation() : base(new KjktMapper())
        {
        }

        public KjktImplementation(IKjktMapper mapper) : base(mapper)
        {
        }

        public KjktImplementation(IKjktMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        /// <summary>
        /// Saves each deviation separately and keeps going after errors, merging every mapper
        /// result into one FehlerObjekt. An empty list returns a new FehlerObjekt with nothing
        /// added.
        /// </summary>
        public FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kjkt> abweichungen)
        {
            FehlerObjekt fehler = new FehlerObjekt();
            foreach (Kjkt bon in abweichungen)
            {
                fehler.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, bon));
            }
            return fehler;
        }

        /// <summary>
        /// Unlike deviations, checksums go to the mapper as a whole list in a single call.
        /// </summary>
        public FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjkt> liste)
        {
            return Mapper.SpeicherePruefsummen(serverParameter, liste);
        }
    }
}
