/*
 * Data mapper that returns all DsFinVkExportTseLog entries for the export parameters and a given
 * table name.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using System.Collections.Generic;

namespace ElvoNex.Kasse.Datenzugriff
{
    public interface IDsFinVkKassenabschlussLogdateiExportiererMapper: IDatenMapper<DsFinVkExportTseLog>
    {
        IList<DsFinVkExportTseLog> HoleAlleFuer(IDsFinVkParameter exportParameter, string tabellenname);
    }
}
