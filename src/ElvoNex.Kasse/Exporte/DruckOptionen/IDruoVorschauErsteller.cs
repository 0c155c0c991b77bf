/*
 * Builds previews of receipt header and footer as text lines, and of their logos as byte arrays,
 * for given Druo print options.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Kasse
{
    public interface IDruoVorschauErsteller
    {
        /// <summary>
        /// The line width defaults to 42 when callers omit it. C# takes interface default values
        /// from the type used at the call site.
        /// </summary>
        IList<string> ErstelleVorschauFuerBonkopf(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite = 42);
        
        IList<string> ErstelleVorschauFuerBonfuss(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite = 42);

        byte[] ErstelleVorschauFuerBonkopfLogo(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite = 42);

        byte[] ErstelleVorschauFuerBonfussLogo(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite = 42);
    }
}
