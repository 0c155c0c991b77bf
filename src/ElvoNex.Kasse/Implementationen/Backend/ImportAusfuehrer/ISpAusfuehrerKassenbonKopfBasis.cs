/*
 * Runs the basic receipt header booking step and returns a Buchungsergebnis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface ISpAusfuehrerKassenbonKopfBasis
    {
        Buchungsergebnis Execute(ServerParameter serverParameter, BuchungsparameterKassenbonKopf buchungsparameter);
    }
}
