/*
 * Service for Kalw rows that inherits all behaviour from ImplementationenBasis; the constructors
 * only forward a mapper and optionally a session factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KalwImplementation : ImplementationenBasis<Kalw, IKalwMapper>, IKalwService
    {
        /// <summary>
        /// Without arguments a fresh KalwMapper is used.
        /// </summary>
        public KalwImplementation() : base(new KalwMapper())
        {
        }

        public KalwImplementation(IKalwMapper mapper) : base(mapper)
        {
        }

        public KalwImplementation(IKalwMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
    }
}
