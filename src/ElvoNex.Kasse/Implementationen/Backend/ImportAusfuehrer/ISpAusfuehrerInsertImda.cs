/*
 * Runs the InsertImda step for receipt position parameters and returns a Buchungsergebnis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface ISpAusfuehrerInsertImda
    {
        Buchungsergebnis Execute(ServerParameter serverParameter,
                                 BuchungsparameterKassenbonPosition parameter);
    }
}
