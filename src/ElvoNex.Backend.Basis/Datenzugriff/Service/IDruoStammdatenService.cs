/*
 * WCF service contract that returns the DruoStammdaten for one keyFili and one kasse byte.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IDruoStammdatenService: IImplementation<DruoStammdaten>
    {
        [OperationContract]
        DruoStammdaten ErmittleStammdaten(ServerParameter serverParameter, int keyFili, byte kasse);
    }
}
