/*
 * Books a Kast till start and reports the outcome as a FehlerObjekt.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Kasse;

namespace ElvoNex.Kasse
{
    public interface IBucherKassenStart
    {
        FehlerObjekt Buche(ServerParameter serverParameter, Kast kassenstart);
    }
}
