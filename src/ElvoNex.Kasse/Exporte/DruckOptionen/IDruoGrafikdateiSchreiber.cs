/*
 * WCF service contract for receipt graphic files of a till. It writes them from a list of Druo
 * print options for one Kass, copies them between two Kass and Druo pairs, deletes them for a
 * Kass, and returns a preview.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.ServiceModel;

namespace ElvoNex.Kasse
{
    [ServiceContract]
    public interface IDruoGrafikdateiSchreiber
    {
        [OperationContract]
        FehlerObjekt SchreibeBonGrafiken(ServerParameter serverParameter, IList<Druo> liste, Kass kasse);

        [OperationContract]
        FehlerObjekt KopiereBonGrafiken(ServerParameter serverParameter, Kass kasseFrom, Kass kasseTo,
                                        Druo druoFrom, Druo druoTo);

        [OperationContract]
        FehlerObjekt LoescheBonGrafiken(ServerParameter serverParameter, Kass kass);

        /// <summary>
        /// kopfGrafik selects the header graphic, and the preview comes back as a string.
        /// </summary>
        [OperationContract]
        string VorschauBonGrafik(ServerParameter serverParameter, Druo druckoptionen, bool kopfGrafik);
    }
}
