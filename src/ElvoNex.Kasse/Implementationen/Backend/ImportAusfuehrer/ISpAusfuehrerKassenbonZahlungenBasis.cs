/*
 * Runs the basic receipt payment booking step and returns a Buchungsergebnis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface ISpAusfuehrerKassenbonZahlungenBasis
    {
        Buchungsergebnis Execute(ServerParameter serverParameter, BuchungsparameterKassenbonZahlungen buchungsparameter);
    }
}
