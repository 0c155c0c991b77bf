/*
 * Runs the till start log step and returns a Buchungsergebnis; its parameter is an untyped object.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface ISpAusfuehrerKassenStartLog
    {
        Buchungsergebnis Execute(ServerParameter serverParameter, object buchungsparameter);
    }
}
