/*
 * Gathers Kajo export data for an export file and returns a FehlerObjekt. One overload takes
 * keyFili, kasse, a date range, file name, separator, Bon text option, key and a kleinerKeyKast
 * bound; the other takes ServerParameter and an ExportKassenJournal.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKajoExportdatenErmittler
    {
        FehlerObjekt ErmittlerFuer(int keyFili, byte kasse, System.DateTime datumVon, System.DateTime datumBis,
                                   string dateiname, string dezimalTrennzeichen, bool exportiereBonText, 
                                   string schluessel, int kleinerKeyKast);

        FehlerObjekt ErmittlerFuer(ServerParameter serverParameter, ExportKassenJournal parameter,
                                   string schluessel);
    }
}
