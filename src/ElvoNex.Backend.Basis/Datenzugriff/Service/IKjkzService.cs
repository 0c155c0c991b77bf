/*
 * WCF service contract for Kjkz records that reads receipt data by filter criteria and persists
 * lists of deviations and checksums.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKjkzService: IImplementation<Kjkz>
    {
        /// <summary>
        /// The result is an ObservableCollection, so a bound view is notified when items are added
        /// to or removed from it.
        /// </summary>
        [OperationContract]
        ObservableCollection<Kjkz> HoleBelegdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kjkz> abweichungen);

        [OperationContract]
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjkz> liste);
    }
}
