/*
 * Returns a newly constructed FehlerObjekt for any Kajo element and property name, reading
 * neither.
 */
namespace GlobaleDefinitionen
{
    public class KajoPruefung : PruefungBasis<Kajo>
    {
        public override FehlerObjekt FuehrePruefungenDurch(Kajo element, string propertyName)
        {
            var result = new FehlerObjekt();

            return result;
        }
    }
}
