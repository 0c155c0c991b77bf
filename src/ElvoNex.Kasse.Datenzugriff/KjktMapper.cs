/*
 * Extends the generic Kjkt mapper with a list-wide checksum write and a single-element deviation
 * write, each reported as FehlerObjekt.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKjktMapper
        : IDatenMapper<Kjkt>
    {
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjkt> elemente);
        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kjkt element);
    }
}
