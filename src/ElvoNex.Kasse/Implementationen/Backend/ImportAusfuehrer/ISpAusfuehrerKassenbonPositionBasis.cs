/*
 * Runs the basic receipt position booking step and returns a Buchungsergebnis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface ISpAusfuehrerKassenbonPositionBasis
    {
        Buchungsergebnis Execute(ServerParameter serverParameter, BuchungsparameterKassenbonPosition buchungsparameter);
    }
}
