/*
 * WCF service contract for Kajz records that persists a list of deviations and a list of
 * checksums, each call reporting its outcome as a FehlerObjekt.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKajzService: IImplementation<Kajz>
    {
        [OperationContract]
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajz> abweichungen);

        [OperationContract]
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajz> liste);
    }
}
