using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKjrfService: IImplementation<Kjrf>
    {
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kjrf> abweichungen);

        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjrf> liste);
    }
}
