/*
 * Service for Kajm records that forwards storage work to an IKajmMapper held by the base class.
 * Deviations are saved one record at a time, and the mapper's errors are merged into a single
 * FehlerObjekt. Checksums are passed to the mapper as one whole list.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace Implementationen
{
    public class KajmImplementation : ImplementationenBasis<Kajm, IKajmMapper>, IKajmService
    {
        #region Konstruktoren

        /// <summary>
        /// Creates its own KajmMapper, so the base class receives no session factory.
        /// </summary>
        public KajmImplementation() : base(new KajmMapper())
        {
            // Nichts weiter zu tun
        }

        public KajmImplementation(IKajmMapper mapper) : base(mapper)
        {
            // Mapper wurde gesetzt
        }

        public KajmImplementation(IKajmMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            // Mapper und SessionFactory wurden gesetzt
        }

        #endregion Konstruktoren

        #region IKajmService Implementierung

        public FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajm> abweichungen)
        {
            FehlerObjekt fehlerObjekt = new FehlerObjekt();
            // The loop keeps going after a record returns errors, so every record is tried. A null
            // list throws on foreach.
            foreach (Kajm abweichung in abweichungen)
            {
                fehlerObjekt.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, abweichung));
            }
            return fehlerObjekt;
        }

        public FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajm> liste)
        {
            // The whole list goes to the mapper in one call.
            return Mapper.SpeicherePruefsummen(serverParameter, liste);
        }

        #endregion IKajmService Implementierung
    }
}
