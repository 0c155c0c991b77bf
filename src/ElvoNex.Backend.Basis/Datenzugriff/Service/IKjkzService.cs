using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKjkzService: IImplementation<Kjkz>
    {
        ObservableCollection<Kjkz> HoleBelegdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kjkz> abweichungen);

        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjkz> liste);
    }
}
