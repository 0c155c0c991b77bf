using ElvoNex.Kasse.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKassenbonService
    {
        FehlerObjekt Buche(ServerParameter serverParameter, Kassenbon kassenbon); 
    }
}
