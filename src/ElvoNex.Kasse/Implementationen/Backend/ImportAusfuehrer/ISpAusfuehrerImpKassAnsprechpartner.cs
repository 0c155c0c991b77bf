/*
 * Runs the ImpKassAnsprechpartner import step with its parameters and returns a Buchungsergebnis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface ISpAusfuehrerImpKassAnsprechpartner
    {
        Buchungsergebnis Execute(ServerParameter serverParameter, BuchungsparameterImpKassAnsprechpartner parameterImpKassAnsprechpartner);
    }
}
