/*
 * Service for Kalv rows built on ImplementationenBasis with no members of its own; the
 * constructors only choose the mapper and session factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KalvImplementation : ImplementationenBasis<Kalv, IKalvMapper>, IKalvService
    {
        /// <summary>
        /// Without arguments a new KalvMapper is created here.
        /// </summary>
        public KalvImplementation() : base(new KalvMapper())
        {
        }

        public KalvImplementation(IKalvMapper mapper) : base(mapper)
        {
        }

        public KalvImplementation(IKalvMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
    }
}
