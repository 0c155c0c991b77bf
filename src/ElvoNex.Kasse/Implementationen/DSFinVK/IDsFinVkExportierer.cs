/*
 * Exports one table for DSFinV-K parameters and returns a FehlerObjekt; it gets its database
 * access through Initialisiere.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public interface IDsFinVkExportierer
    {
        void Initialisiere(IDbZugriff dbZugriff);

        FehlerObjekt Exportiere(IDsFinVkParameter exportParameter, string tabellenname);
    }
}
