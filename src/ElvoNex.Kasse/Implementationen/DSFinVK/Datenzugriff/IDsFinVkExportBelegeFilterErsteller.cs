/*
 * Builds the filter criteria for the receipt export from a set of DSFinV-K parameters.
 */
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Kasse.Datenzugriff
{
    public interface IDsFinVkExportBelegeFilterErsteller
    {
        IList<Filterkriterium> ErstelleFilterAus(IDsFinVkParameter exportParameter);
    }
}
