/*
 * Data mapper for DsFinVkExportLeer that gathers and writes export data for the parameters, using
 * the given table name.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Datenzugriff
{
    public interface IDsFinVkExportMapperLeer: IDatenMapper<DsFinVkExportLeer>
    {
        FehlerObjekt ErmittleUndSchreibeDaten(IDsFinVkParameter exportParameter, string tabellenname);
    }
}
