/*
 * Runs the ImpKassAdresse import step with its parameters and returns a Buchungsergebnis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface ISpAusfuehrerImpKassAdresse
    {
        Buchungsergebnis Execute(ServerParameter serverParameter, BuchungsparameterImpKassAdresse parameter);
    }
}
