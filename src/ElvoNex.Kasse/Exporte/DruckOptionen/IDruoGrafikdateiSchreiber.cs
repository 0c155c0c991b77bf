using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Kasse
{
    public interface IDruoGrafikdateiSchreiber
    {
        FehlerObjekt SchreibeBonGrafiken(ServerParameter serverParameter, IList<Druo> liste, Kass kasse);

        FehlerObjekt KopiereBonGrafiken(ServerParameter serverParameter, Kass kasseFrom, Kass kasseTo,
                                        Druo druoFrom, Druo druoTo);

        FehlerObjekt LoescheBonGrafiken(ServerParameter serverParameter, Kass kass);

        string VorschauBonGrafik(ServerParameter serverParameter, Druo druckoptionen, bool kopfGrafik);
    }
}
