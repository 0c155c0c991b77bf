/*
 * Service contract for Kajg records: stores lists of deviations and of checksums; each call
 * returns its errors as a FehlerObjekt.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Kassenjournal-Pruefsummen (kajg).
    /// </summary>
    [ServiceContract]
    public interface IKajgService : IImplementation<Kajg>
    {
        [OperationContract]
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajg> abweichungen);

        [OperationContract]
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajg> liste);
    }
}
