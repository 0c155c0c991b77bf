/*
 * Runs the GetKundSchluessel step with its parameters and returns a
 * BuchungsergebnisGetKundSchluessel.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface ISpAusfuehrerGetKundSchluessel
    {
        BuchungsergebnisGetKundSchluessel Execute(ServerParameter serverParameter, BuchungsparameterGetKundSchluessel buchungsparameter);
    }
}
