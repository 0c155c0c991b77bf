/*
 * WCF service contract for Kjrf records that persists a list of deviations and a list of
 * checksums, each call reporting its outcome as a FehlerObjekt.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKjrfService: IImplementation<Kjrf>
    {
        [OperationContract]
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kjrf> abweichungen);

        [OperationContract]
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjrf> liste);
    }
}
