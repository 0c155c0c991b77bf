/*
 * WCF service contract for Kajw records that persists a list of deviations and a list of
 * checksums, each call reporting its outcome as a FehlerObjekt.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKajwService: IImplementation<Kajw>
    {
        [OperationContract]
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajw> abweichungen);

        [OperationContract]
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajw> liste);
    }
}
