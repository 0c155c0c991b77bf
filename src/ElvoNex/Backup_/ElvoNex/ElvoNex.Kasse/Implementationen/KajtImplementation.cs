/*
 * Kajt service made of constructors only. It adds no methods, so all it offers comes from the base
 * class working on a Kajt mapper, which the parameterless constructor creates as a KajtMapper.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    public class KajtImplementation : ImplementationenBasis<GlobaleDefinitionen.Kajt, ElvoNex.Datenzugriff.IKajtMapper>, GlobaleDefinitionen.IKajtService
    {
        #region Konstruktoren

        public KajtImplementation()
           : base(new ElvoNex.Datenzugriff.KajtMapper())
        {
        }

        public KajtImplementation(ElvoNex.Datenzugriff.IKajtMapper mapper)
           : base(mapper)
        {
        }

        public KajtImplementation(ElvoNex.Datenzugriff.IKajtMapper mapper,
                                   ElvoNex.Datenzugriff.IDbSessionFactory sessionFactory)
           : base(mapper, sessionFactory)
        {
        }

        #endregion Konstruktoren

        #region Methoden
	#endregion Methoden
    }
}
