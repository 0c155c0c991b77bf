/*
 * WCF service contract for Kjkt records that persists a list of deviations and a list of
 * checksums, each call reporting its outcome as a FehlerObjekt.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKjktService: IImplementation<Kjkt>
    {
        [OperationContract]
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kjkt> abweichungen);

        [OperationContract]
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjkt> liste);
    }
}
