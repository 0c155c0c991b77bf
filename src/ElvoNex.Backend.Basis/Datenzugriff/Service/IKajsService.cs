/*
 * WCF service contract for Kajs records that saves deviations and checksums, finds the smallest
 * Kassenstart and builds a kasse id string from keyFili, kasse and keyKast.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKajsService: IImplementation<Kajs>
    {
        [OperationContract]
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajs> abweichungen);

        [OperationContract]
        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajs> liste);

        /// <summary>
        /// Both Kassenstart lookups return the minimum as a plain int; the second variant takes its
        /// selection from an ExportKassenJournal instead of explicit filter criteria.
        /// </summary>
        [OperationContract]
        int ErmittleKleinstenKassenstart(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        int ErmittleKleinstenKassenstartFuerKassenjournal(ServerParameter serverParameter, ExportKassenJournal kassenjournal);

        [OperationContract]
        string ErmittleKassenId(ServerParameter serverParameter, int keyFili, int kasse, int keyKast);
    }
}
