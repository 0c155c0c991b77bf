/*
 * Runs the basic till start booking step and returns a Buchungsergebnis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface ISpAusfuehrerKassenStartBasis
    {
        Buchungsergebnis Execute(ServerParameter serverParameter, BuchungsparameterKassenStart buchungsparameter);
    }
}
