/*
 * Extends the generic Kajg mapper with two writes reported as FehlerObjekt: checksums for a whole
 * list in one call, and the deviation of a single element.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKajgMapper
        : IDatenMapper<Kajg>
    {
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajg> elemente);
        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kajg element);
    }
}
