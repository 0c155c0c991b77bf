/*
 * Service for Kalu rows that adds nothing to ImplementationenBasis; its constructors differ only
 * in the mapper and session factory they pass on.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KaluImplementation : ImplementationenBasis<Kalu, IKaluMapper>, IKaluService
    {
        /// <summary>
        /// The parameterless form creates its own KaluMapper.
        /// </summary>
        public KaluImplementation() : base(new KaluMapper())
        { }

        public KaluImplementation(IKaluMapper mapper) : base(mapper)
        { }

        public KaluImplementation(IKaluMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        { }
    }
}
