/*
 * Data mapper contract for Kjpt records that adds a maximum Tanr lookup under filter criteria,
 * plus writing checksums for a list and a deviation for one element.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IKjptMapper: IDatenMapper<Kjpt>
    {
        int HoleMaxTanr(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjpt> elemente);

        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kjpt element);
    }
}
