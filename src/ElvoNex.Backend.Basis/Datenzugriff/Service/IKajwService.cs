using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKajwService: IImplementation<Kajw>
    {
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajw> abweichungen);

        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajw> liste);
    }
}
