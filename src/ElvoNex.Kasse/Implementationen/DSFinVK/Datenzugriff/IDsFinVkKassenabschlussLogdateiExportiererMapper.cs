using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using System.Collections.Generic;

namespace ElvoNex.Kasse.Datenzugriff
{
    public interface IDsFinVkKassenabschlussLogdateiExportiererMapper: IDatenMapper<DsFinVkEportTseLog>
    {
        IList<DsFinVkEportTseLog> HoleAlleFuer(IDsFinVkParameter exportParameter, string tabellenname);
    }
}
