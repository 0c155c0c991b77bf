using System;
using System.Collections.Generic; 
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKabsService: IImplementation<Kabs>
    { 
        ObservableCollection<Kabs> HoleAlleFuerFilterMitVerkaufsdaten(ServerParameter parameter, IList<Filterkriterium> filter);
     
        int? ErmittleIdFuerStartQuartalssicherung(ServerParameter serverParameter, byte mandant, int keyFili, byte kasse, DateTime datumBis);

        int? ErmittleIdFuerQuartalsende(ServerParameter serverParameter, byte mandant, int keyFili, byte kasse, DateTime datumBis);

        FehlerObjekt AktualisiereKennzeichenFuerQuartalssicherung(ServerParameter serverParameter, byte mandant, string kennzeichen);

        string ErmittleDezimaltrennzeichen(ServerParameter serverParameter, byte mandant);
    }
}
