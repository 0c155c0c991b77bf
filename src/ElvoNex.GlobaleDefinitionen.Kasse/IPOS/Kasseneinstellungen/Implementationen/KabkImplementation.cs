/*
 * Exposes Kabk records through the generic base implementation without added logic; the
 * constructors only choose the mapper and, optionally, the session factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KabkImplementation : ImplementationenBasis<Kabk, IKabkMapper>, IKabkService
    {
        public KabkImplementation() : base(new KabkMapper())
        {
        }

        public KabkImplementation(IKabkMapper mapper) : base(mapper)
        {
        }

        public KabkImplementation(IKabkMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
    }
}
