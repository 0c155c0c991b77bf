/*
 * Builds the filter criteria for an export from its parameters: an equality criterion on KeyFili
 * and one on Kasse, each added only when that value is above zero; null parameters yield an empty
 * list.
 */
using System.Collections.Generic;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Datenzugriff
{
    public class DsFinVkExportBelegeFilterErsteller: IDsFinVkExportBelegeFilterErsteller
    {
        public IList<Filterkriterium> ErstelleFilterAus(IDsFinVkParameter exportParameter)
        {
            return exportParameter != null ? _ErstelleFilterAus(exportParameter) : new List<Filterkriterium>();
        }

        private IList<Filterkriterium> _ErstelleFilterAus(IDsFinVkParameter exportParameter)
        {
            var filterkriterien = new List<Filterkriterium>();

            // Example: KeyFili 3 and Kasse 0 give one criterion, KeyFili = 3; zero or negative
            // values add nothing.
            if (exportParameter.KeyFili > 0)
            {
                filterkriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Keiner, Operator.Gleich, "KeyFili", exportParameter.KeyFili));
            }

            if (exportParameter.Kasse > 0)
            {
                filterkriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Keiner, Operator.Gleich, "Kasse", exportParameter.Kasse));
            }

            return filterkriterien;
        }
    }
}
