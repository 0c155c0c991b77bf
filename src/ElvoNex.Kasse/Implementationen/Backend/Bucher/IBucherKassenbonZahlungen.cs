/*
 * Books a list of Kabz receipt payments and reports the outcome as a FehlerObjekt.
 */
using System.Collections.Generic; 
using GlobaleDefinitionen.Kasse;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IBucherKassenbonZahlungen
    {
        FehlerObjekt Buche(ServerParameter serverParameter, IList<Kabz> zahlungen);
    }
}
