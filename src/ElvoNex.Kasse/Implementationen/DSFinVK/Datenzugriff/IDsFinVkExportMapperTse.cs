/*
 * Data mapper for DsFinVkExportTse that gathers and writes export data using a table name, and
 * exposes AnzahlSpaltenMax read-only.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Datenzugriff
{
    public interface IDsFinVkExportMapperTse: IDatenMapper<DsFinVkExportTse>
    {
        FehlerObjekt ErmittleUndSchreibeDaten(IDsFinVkParameter exportParameter, string tabellenname);

        int AnzahlSpaltenMax { get; }
    }
}
