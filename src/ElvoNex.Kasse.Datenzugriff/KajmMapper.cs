/*
 * Adds to the generic Kajm mapper a list-wide checksum write and a single-element deviation write,
 * both returning their problems as FehlerObjekt.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKajmMapper
        : IDatenMapper<Kajm>
    {
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajm> elemente);
        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kajm element);
    }
}
