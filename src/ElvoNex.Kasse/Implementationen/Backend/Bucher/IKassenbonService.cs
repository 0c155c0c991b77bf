/*
 * WCF service contract that books a whole Kassenbon and returns a FehlerObjekt.
 */
using ElvoNex.Kasse.Basis;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace ElvoNex.Kasse
{
    [ServiceContract]
    public interface IKassenbonService
    {
        [OperationContract]
        FehlerObjekt Buche(ServerParameter serverParameter, Kassenbon kassenbon); 
    }
}
