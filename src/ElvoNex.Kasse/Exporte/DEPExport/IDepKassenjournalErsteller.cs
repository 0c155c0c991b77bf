/*
 * Creates a cash journal file with the given name from DepDaten, returning success and exposing a
 * settable Fehler.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IDepKassenjournalErsteller
    {
        FehlerObjekt Fehler { get; set; }

        bool Erstelle(ServerParameter serverParameter, string dateiname, DepDaten daten);
    }
}
