/*
 * Adds to the generic Kajz mapper a call that stores checksums for an entire list and a call that
 * saves one element's deviation.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKajzMapper
        : IDatenMapper<Kajz>
    {
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajz> elemente);
        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kajz element);
    }
}
