/*
 * Data mapper contract for Kjrf records that adds writing checksums for a whole list and recording
 * a deviation for a single element.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IKjrfMapper: IDatenMapper<Kjrf>
    {
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjrf> elemente);

        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kjrf element);
    }
}
