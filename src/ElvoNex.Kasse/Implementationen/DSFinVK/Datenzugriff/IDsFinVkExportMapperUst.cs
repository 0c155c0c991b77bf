/*
 * Data mapper for DsFinVkExportUst that gathers and writes export data for the parameters, using
 * the given table name.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Datenzugriff
{
    public interface IDsFinVkExportMapperUst: IDatenMapper<DsFinVkExportUst>
    {
        FehlerObjekt ErmittleUndSchreibeDaten(IDsFinVkParameter exportParameter, string tabellenname);
    }
}
