/*
 * Checks that all text blocks of Druo print options are used, with a settable Fehlertext.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IDruoTextbausteinPruefer
    {
        string Fehlertext { get; set; }
        
        bool WerdenAlleTextbausteineVerwendet(ServerParameter serverParameter, Druo druckoptionen);
    }
}
