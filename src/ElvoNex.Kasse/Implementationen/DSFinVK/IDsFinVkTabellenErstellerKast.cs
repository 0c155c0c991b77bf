/*
 * Creates and fills a temporary table for a DSFinV-K export, exposes its name through Tabellenname
 * and can drop it again. Database access is supplied through Initialisiere.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public interface IDsFinVkTabellenErstellerKast
    {
        string Tabellenname { get; }
        
        void Initialisiere(IDbZugriff dbZugriff);

        void ErstelleUndFuelleTemporaereTabelle(IDsFinVkParameter exportParameter);

        void LoescheTabelle(ServerParameter serverParameter);
    }
}
