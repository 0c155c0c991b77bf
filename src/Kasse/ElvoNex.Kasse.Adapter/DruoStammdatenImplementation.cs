/*
 * Service wrapper for print-option master data. It builds on the shared mapper base and forwards
 * the lookup for one branch and till to the mapper.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class DruoStammdatenImplementation : ImplementationenBasis<DruoStammdaten, IDruoStammdatenMapper>, IDruoStammdatenService
    {
        public DruoStammdatenImplementation() : base(new DruoStammdatenMapper())
        {
        }

        public DruoStammdatenImplementation(IDruoStammdatenMapper mapper) : base(mapper)
        {
        }

        public DruoStammdatenImplementation(IDruoStammdatenMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        /// <summary>
        /// keyFili and kasse are passed to the mapper unchanged, and its result is returned as is.
        /// </summary>
        public GlobaleDefinitionen.DruoStammdaten ErmittleStammdaten(GlobaleDefinitionen.ServerParameter serverParameter, int keyFili, byte kasse)
        {
            return Mapper.ErmittleStammdaten(serverParameter, keyFili, kasse);
        }
    }
}
