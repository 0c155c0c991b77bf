/*
 * Creates check-file content from a list of Kaut records, held in the settable PruefdateiListe.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Kasse
{
    public interface IDepDatenPruefdateiErsteller
    {
        List<string> PruefdateiListe { get; set; }

        bool ErstelleFuer(IList<Kaut> kartendaten);
    }
}
