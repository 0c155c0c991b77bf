/*
 * Validates Druo print options. It checks that all text blocks are used and that the receipt
 * header and footer fit a given line width. The matching error texts are read-only properties.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IDruoPruefer
    {
        string FehlerNichtVerwendeteTextbausteine { get; }

        string FehlertextBonkopf { get; }

        string FehlertextBonfuss { get; }

        bool WerdenAlleTextbausteineVerwendet(ServerParameter serverParameter, Druo druckoptionen);

        bool PruefeBreiteBonkopf(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite);
        
        bool PruefeBreiteBonfuss(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite);
    }
}
