/*
 * Extends the generic Kjkz mapper with a filtered query for receipt data as an observable
 * collection. It also adds a checksum write for a list and a deviation write for one element, both
 * returning FehlerObjekt.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKjkzMapper
        : IDatenMapper<Kjkz>
    {
        ObservableCollection<Kjkz> HoleBelegdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjkz> elemente);
        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kjkz element);
    }
}
