/*
 * Builds a DEP export from DepDaten, with or without sales data; each call returns a success flag,
 * and DepExport and Fehler are settable properties.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IDepDatenExportErsteller
    {
        string DepExport { get; set; }

        FehlerObjekt Fehler { get; set; }

        bool ErstelleFuer(DepDaten daten);

        bool ErstelleMitVerkaufsdatenFuer(DepDaten daten);
    }
}
