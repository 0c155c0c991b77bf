/*
 * Data mapper for DsFinVkExportTransaktionenTse that gathers and writes export data for the export
 * parameters, using the given table name.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Datenzugriff
{
    public interface IDsFinVkExportMapperTransaktionenTse: IDatenMapper<DsFinVkExportTransaktionenTse>
    {
        FehlerObjekt ErmittleUndSchreibeDaten(IDsFinVkParameter exportParameter, string tabellenname);
    }
}
