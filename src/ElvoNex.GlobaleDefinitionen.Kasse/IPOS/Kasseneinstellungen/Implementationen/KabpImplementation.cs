/*
 * Exposes Kabp records through the generic base implementation without added logic; the
 * constructors only choose the mapper and, optionally, the session factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KabpImplementation : ImplementationenBasis<Kabp, IKabpMapper>, IKabpService
    {
        public KabpImplementation() : base(new KabpMapper())
        {
        }

        public KabpImplementation(IKabpMapper mapper) : base(mapper)
        {
        }

        public KabpImplementation(IKabpMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
    }
}
