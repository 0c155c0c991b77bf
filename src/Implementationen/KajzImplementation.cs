/*
 * Service for Kajz records that passes its two save operations to the IKajzMapper stored by the
 * base class, creating a KajzMapper when no mapper is supplied.
 */
using System.Collections.Generic;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    public class KajzImplementation : ImplementationenBasis<GlobaleDefinitionen.Kajz, ElvoNex.Datenzugriff.IKajzMapper>, GlobaleDefinitionen.IKajzService
    {
        #region Konstruktoren

        public KajzImplementation()
           : base(new ElvoNex.Datenzugriff.KajzMapper())
        {
        }

        public KajzImplementation(ElvoNex.Datenzugriff.IKajzMapper mapper)
           : base(mapper)
        {
        }

        public KajzImplementation(ElvoNex.Datenzugriff.IKajzMapper mapper,
                                   ElvoNex.Datenzugriff.IDbSessionFactory sessionFactory)
           : base(mapper, sessionFactory)
        {
        }

        #endregion Konstruktoren

        #region Methoden

        /// <summary>
        /// Records are saved one mapper call at a time, and each call's errors are added to one
        /// FehlerObjekt. Processing does not stop at a failure, and a null list throws in the
        /// foreach.
        /// </summary>
        public FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajz> abweichungen)
        {
            FehlerObjekt f = new FehlerObjekt();

            foreach (var item in abweichungen)
            {
                f.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, item));
            }

            return f;
        }

				public FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajz> liste)
				{
					return Mapper.SpeicherePruefsummen(serverParameter, liste);
				}
		#endregion Methoden
    }
}
