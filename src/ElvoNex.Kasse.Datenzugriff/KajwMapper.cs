/*
 * Extends the generic Kajw mapper with a single call that stores checksums for a list and a call
 * that saves one element's deviation.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKajwMapper
        : IDatenMapper<Kajw>
    {
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajw> elemente);
        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kajw element);
    }
}
