/*
 * Hands each Kajo to the CSV export unchanged, since the source and target types are the same.
 */
using GlobaleDefinitionen;
using ElvoNex.Tools.CsvExport;

namespace ElvoNex.Kasse
{
    public class KajoCsvWandler : CsvWandlerBasis<GlobaleDefinitionen.Kajo, GlobaleDefinitionen.Kajo>
    {
        protected override Kajo _Wandle(Kajo export)
        {
            return export;
        }
    }
}
