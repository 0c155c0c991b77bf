/*
 * WCF service contract for Kjpt records that reads Tanr values by filter criteria and persists
 * lists of deviations and checksums.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKjptService: IImplementation<Kjpt>
    {
        /// <summary>
        /// HoleMaxTanr and HoleTanr take the same filter criteria; the first asks for the largest
        /// Tanr, the second for one Tanr, and both return a plain int.
        /// </summary>
        [OperationContract]
        int HoleMaxTanr(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        int HoleTanr(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
        
        [OperationContract]
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kjpt> abweichungen);

        [OperationContract]
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kjpt> liste);
    }
}
