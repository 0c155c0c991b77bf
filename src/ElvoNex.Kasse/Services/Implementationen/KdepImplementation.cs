/*
 * A service for Kdep built on ImplementationenBasis. Without arguments it creates its own
 * KdepMapper; otherwise the caller supplies the mapper and, optionally, a session factory.
 */
using ElvoNex.Datenzugriff.Abfragen;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public class KdepImplementation : ImplementationenBasis<Kdep, IKdepMapper>, 
        IKdepService
    {
        public KdepImplementation() : base(new KdepMapper())
        {
        }

        public KdepImplementation(IKdepMapper mapper) : base(mapper)
        {
        }

        public KdepImplementation(IKdepMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
    }
}
