/*
 * Extends the generic Kajs mapper with list-wide checksum storage and per-element deviation
 * saving. It also adds a query that returns the smallest register start, as an int, for a set of
 * filter criteria.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKajsMapper
        : IDatenMapper<Kajs>
    {
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajs> elemente);
        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kajs element);
        int ErmittleKleinstenKassenstart(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
    }
}
