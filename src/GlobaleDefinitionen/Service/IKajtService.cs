/*
 * Service contract for Kajt records: stores lists of deviations and of checksums; each call
 * returns its errors as a FehlerObjekt.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Kassenjournal-Pruefsummen (kajt).
    /// </summary>
    [ServiceContract]
    public interface IKajtService : IImplementation<Kajt>
    {
        [OperationContract]
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajt> abweichungen);

        [OperationContract]
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajt> liste);
    }
}
