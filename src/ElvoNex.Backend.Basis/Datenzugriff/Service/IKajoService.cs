/*
 * WCF service contract for Kajo records that saves a list of deviations and reports the outcome as
 * a FehlerObjekt.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKajoService: IImplementation<Kajo>
    {
        [OperationContract]
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajo> abweichungen);
    }
}
