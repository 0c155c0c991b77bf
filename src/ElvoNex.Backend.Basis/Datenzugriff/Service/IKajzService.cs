using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKajzService: IImplementation<Kajz>
    {
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajz> abweichungen);

        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajz> liste);
    }
}
