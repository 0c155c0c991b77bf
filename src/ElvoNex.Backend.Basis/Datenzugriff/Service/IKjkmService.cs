/*
 * WCF service contract for Kjkm records that returns receipt header data, selected by filter
 * criteria, as an ObservableCollection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKjkmService: IImplementation<Kjkm>
    {
        [OperationContract]
        ObservableCollection<Kjkm> HoleBelegKopfdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
    }
}
