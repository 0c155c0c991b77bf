/*
 * A service for Kaut that delegates to ImplementationenBasis. Its parameterless constructor builds
 * a KautMapper, and the others inject a mapper and, optionally, a session factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KautImplementation : ImplementationenBasis<Kaut,IKautMapper>, IKautService
    {
        public KautImplementation() : base(new KautMapper())
        {
            
        }

        public KautImplementation(IKautMapper mapper) : base(mapper)
        {
        }

        public KautImplementation(IKautMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
    }
}
