/*
 * Books a list of Kabp receipt positions and reports the outcome as a FehlerObjekt.
 */
using System.Collections.Generic;
using GlobaleDefinitionen.Kasse;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IBucherKassenbonPositionen
    {
        FehlerObjekt Buche(ServerParameter serverParameter, IList<Kabp> positionen);
    }
}
