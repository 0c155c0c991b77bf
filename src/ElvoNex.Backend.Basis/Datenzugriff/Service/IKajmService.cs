using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKajmService: IImplementation<Kajm>
    {
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajm> abweichungen);

        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajm> liste);
    }
}
