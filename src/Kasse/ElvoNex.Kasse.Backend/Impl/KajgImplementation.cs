/*
 * Service for Kajg records that forwards storage work to an IKajgMapper held by the base class.
 * Deviations are saved one record at a time, and the mapper's errors are merged into a single
 * FehlerObjekt. Checksums are passed to the mapper as one whole list.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace Implementationen
{
    public class KajgImplementation : ImplementationenBasis<Kajg, IKajgMapper>, IKajgService
    {
        #region Konstruktoren

        /// <summary>
        /// Creates its own KajgMapper, so the base class receives no session factory.
        /// </summary>
        public KajgImplementation() : base(new KajgMapper())
        {
            // Nichts weiter zu tun
        }

        public KajgImplementation(IKajgMapper mapper) : base(mapper)
        {
            // Mapper wurde gesetzt
        }

        public KajgImplementation(IKajgMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            // Mapper und SessionFactory wurden gesetzt
        }

        #endregion Konstruktoren

        #region IKajgService Implementierung

        public FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajg> abweichungen)
        {
            FehlerObjekt fehlerObjekt = new FehlerObjekt();
            // The loop keeps going after a record returns errors, so every record is tried. A null
            // list throws on foreach.
            foreach (Kajg abweichung in abweichungen)
            {
                fehlerObjekt.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, abweichung));
            }
            return fehlerObjekt;
        }

        public FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajg> liste)
        {
            // The whole list goes to the mapper in one call.
            return Mapper.SpeicherePruefsummen(serverParameter, liste);
        }

        #endregion IKajgService Implementierung
    }
}
