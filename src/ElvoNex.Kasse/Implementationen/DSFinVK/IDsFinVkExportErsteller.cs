/*
 * Creates the DSFinV-K exports for a parameter set, with a settable Exportpfad and a read-only
 * Fehler.
 */
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public interface IDsFinVkExportErsteller
    {
        FehlerObjekt Fehler { get; }
        
        string Exportpfad { get; set; }

        bool ErstelleExporte(IDsFinVkParameter exportParameter);
    }
}
