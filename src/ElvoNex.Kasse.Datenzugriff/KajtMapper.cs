/*
 * Extends the generic Kajt mapper so that checksums for a list are stored in one call and one
 * element's deviation is saved on its own.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKajtMapper
        : IDatenMapper<Kajt>
    {
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajt> elemente);
        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kajt element);
    }
}
