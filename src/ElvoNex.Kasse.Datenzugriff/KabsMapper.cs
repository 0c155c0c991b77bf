/*
 * Extends the generic Kabs mapper with two filtered queries and two per-mandant operations. The
 * queries take Filterkriterium lists and return observable collections, one with sales data and
 * one with monthly records. The mandant methods set the quarterly-backup flag, reporting problems
 * as FehlerObjekt, and read the decimal separator as a string.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKabsMapper
        : IDatenMapper<Kabs>
    {
        ObservableCollection<Kabs> HoleAlleFuerFilterMitVerkaufsdaten(ServerParameter serverParameter, System.Collections.Generic.IList<Filterkriterium> filterkriterien);
        ObservableCollection<Kabs> HoleAlleMonatsbelegeFuer(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
        FehlerObjekt AktualisiereKennzeichenFuerQuartalssicherung(ServerParameter serverParameter, byte mandant, string kennzeichen);
        string ErmittleDezimaltrennzeichen(ServerParameter serverParameter, byte mandant);
    }
}
