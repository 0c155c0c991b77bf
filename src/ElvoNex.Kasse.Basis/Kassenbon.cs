using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Kasse;

namespace ElvoNex.Kasse.Basis
{
    /// <summary>
    /// Ein ganzer Kassenbon zum Buchen: Kunde, Kassenstart, Kopf, Positionen und Zahlungen.
    /// </summary>
    public class Kassenbon
    {
        /// <summary>Der Kunde des Bons, wenn die Kasse einen angelegt oder geaendert hat; sonst null.</summary>
        public KundKasse Kunde { get; set; }

        public Kast Kassenstart { get; set; }

        public Kabk Kopf { get; set; }

        public IList<Kabp> Positionen { get; set; }

        public IList<Kabz> Zahlungen { get; set; }
    }
}
