using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IKajsService: IImplementation<Kajs>
    {
        FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajs> abweichungen);

        FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajs> liste);

        int ErmittleKleinstenKassenstart(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        int ErmittleKleinstenKassenstartFuerKassenjournal(ServerParameter serverParameter, ExportKassenJournal kassenjournal);

        string ErmittleKassenId(ServerParameter serverParameter, int keyFili, int kasse, int keyKast);
    }
}
