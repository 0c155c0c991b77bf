/*
 * CSV writer for Kajo export files, configured with a decimal separator, a Bon text option and a
 * key. Its members write the file header, append rows for one Kajo and write check lines and
 * remaining lines, and Fehler is read-only.
 */
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IKajoExportdateiErsteller: ICsvExportSchreiber<Kajo>
    {
        FehlerObjekt Fehler { get; }

        void Initialisiere(string dezimalTrennzeichen, bool exportiereBonText, string schluessel);

        void SchreibeDateikopf();

        void FuegeZeilenAn(Kajo kajo);

        void SchreibePruefUndVorhandeneRestzeilen();
    }
}
