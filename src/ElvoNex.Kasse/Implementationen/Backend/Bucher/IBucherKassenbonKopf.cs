/*
 * Books a Kabk receipt header and reports the outcome as a FehlerObjekt.
 */
using GlobaleDefinitionen.Kasse;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IBucherKassenbonKopf
    {
        FehlerObjekt Buche(ServerParameter serverParameter, Kabk kopf);
    }
}
