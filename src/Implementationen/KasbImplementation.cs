/*
 * Service for Kasb rows with no behaviour beyond ImplementationenBasis; the constructors only
 * decide which mapper and session factory the base receives.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KasbImplementation : ImplementationenBasis<Kasb, IKasbMapper>, IKasbService
    {
        /// <summary>
        /// The parameterless form builds a new KasbMapper.
        /// </summary>
        public KasbImplementation() : base(new KasbMapper())
        {
        }

        public KasbImplementation(IKasbMapper mapper) : base(mapper)
        {
        }

        public KasbImplementation(IKasbMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
    }
}
