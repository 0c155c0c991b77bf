/*
 * Creates a customer from a KundKasse and reports the outcome as a FehlerObjekt.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Kasse;

namespace ElvoNex.Kasse
{
    public interface IKassenbonKundenanlage
    {
        FehlerObjekt LegeKundenAn(ServerParameter serverParameter, KundKasse kunde);
    }
}
