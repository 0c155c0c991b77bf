/*
 * Service for Kajw records that hands its work to the IKajwMapper kept by the base class. The
 * parameterless constructor builds a KajwMapper itself; the other two take a given mapper and,
 * optionally, a session factory.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    public class KajwImplementation : ImplementationenBasis<GlobaleDefinitionen.Kajw, ElvoNex.Datenzugriff.IKajwMapper>, GlobaleDefinitionen.IKajwService
    {
        #region Konstruktoren

        public KajwImplementation()
           : base(new ElvoNex.Datenzugriff.KajwMapper())
        {
        }

        public KajwImplementation(ElvoNex.Datenzugriff.IKajwMapper mapper)
           : base(mapper)
        {
        }

        public KajwImplementation(ElvoNex.Datenzugriff.IKajwMapper mapper,
                                   ElvoNex.Datenzugriff.IDbSessionFactory sessionFactory)
           : base(mapper, sessionFactory)
        {
        }

        #endregion Konstruktoren

        #region Methoden

        /// <summary>
        /// Each deviation is saved by its own mapper call, and the returned errors are appended
        /// with AddRange into one FehlerObjekt, so a failing record does not stop the rest. An
        /// empty list returns an empty FehlerObjekt, and a null list throws in the foreach.
        /// </summary>
        public FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajw> abweichungen)
        {
            FehlerObjekt f = new FehlerObjekt();

            foreach (var item in abweichungen)
            {
                f.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, item));
            }

            return f;
        }

				public FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajw> liste)
				{
					return Mapper.SpeicherePruefsummen(serverParameter, liste);
				}
		#endregion Methoden
    }
}
