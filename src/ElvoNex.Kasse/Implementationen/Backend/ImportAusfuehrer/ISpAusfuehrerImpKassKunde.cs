/*
 * Runs the ImpKassKunde import step and returns a Buchungsergebnis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface ISpAusfuehrerImpKassKunde
    {
        Buchungsergebnis Execute(ServerParameter serverParameter, BuchungsparameterImpKassKunde parameter);
    }
}
