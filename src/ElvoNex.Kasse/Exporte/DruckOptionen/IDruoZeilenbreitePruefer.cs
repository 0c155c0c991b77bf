/*
 * Checks whether receipt header and footer of Druo print options fit a given line width, with a
 * settable error text for each.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IDruoZeilenbreitePruefer
    {
        string FehlertextBonkopf { get; set; }

        string FehlertextBonfuss { get; set; }

        bool PruefeBreiteBonkopf(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite);
        
        bool PruefeBreiteBonfuss(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite);
    }
}
