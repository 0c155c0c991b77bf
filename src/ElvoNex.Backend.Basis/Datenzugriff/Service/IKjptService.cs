using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKjptService: IImplementation<Kjpt>
    {
        int HoleMaxTanr(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        int HoleTanr(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
        
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kjpt> abweichungen);

        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjpt> liste);
    }
}
