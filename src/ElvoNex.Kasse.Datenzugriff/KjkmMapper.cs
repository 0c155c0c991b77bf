/*
 * Extends the generic Kjkm mapper with a filtered query for receipt header data. It also adds
 * checksum storage for a list and deviation saving for one element; both writes return
 * FehlerObjekt.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKjkmMapper
        : IDatenMapper<Kjkm>
    {
        ObservableCollection<Kjkm> HoleBelegKopfdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjkm> elemente);
        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kjkm element);
    }
}
