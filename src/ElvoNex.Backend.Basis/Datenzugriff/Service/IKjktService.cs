using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKjktService: IImplementation<Kjkt>
    {
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kjkt> abweichungen);

        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjkt> liste);
    }
}
