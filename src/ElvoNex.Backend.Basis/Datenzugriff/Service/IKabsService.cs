/*
 * WCF service contract for Kabs records. It offers filtered reads that also carry sales data, id
 * lookups that bound a quarterly backup for one mandant, keyFili and kasse up to an end date, an
 * update of the quarterly backup flag per mandant, and the decimal separator setting for a
 * mandant.
 */
using System;
using System.Collections.Generic; 
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKabsService: IImplementation<Kabs>
    { 
        [OperationContract]
        ObservableCollection<Kabs> HoleAlleFuerFilterMitVerkaufsdaten(ServerParameter parameter, IList<Filterkriterium> filter);
     
        /// <summary>
        /// The nullable result lets both id lookups report that no matching record was found, so
        /// callers must check for null before using the id.
        /// </summary>
        [OperationContract]
        int? ErmittleIdFuerStartQuartalssicherung(ServerParameter serverParameter, byte mandant, int keyFili, byte kasse, DateTime datumBis);

        [OperationContract]
        int? ErmittleIdFuerQuartalsende(ServerParameter serverParameter, byte mandant, int keyFili, byte kasse, DateTime datumBis);

        [OperationContract]
        FehlerObjekt AktualisiereKennzeichenFuerQuartalssicherung(ServerParameter serverParameter, byte mandant, string kennzeichen);

        [OperationContract]
        string ErmittleDezimaltrennzeichen(ServerParameter serverParameter, byte mandant);
    }
}
