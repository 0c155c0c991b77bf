/*
 * Runs the standard Kajo cash journal export and exposes a settable Fehler.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKajoExportDurchfuehrer
    {
        FehlerObjekt Fehler { get; set; }

        /// <summary>
        /// This overload takes every argument as a string, including the date range, the export
        /// file, the decimal separator and the Bon text option.
        /// </summary>
        bool Exportiere(string keyFili, string kasse, string datumVon, string datumBis, 
                        string exportDatei, string dezimalTrennzeichen, string exportiereBonText,
                        string schluessel);

        bool Exportiere(ServerParameter serverParameter, ExportKassenJournal parameter);
    }
}
