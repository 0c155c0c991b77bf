/*
 * Checks a Kajw element for the given property name; this override adds no entries and returns a
 * new FehlerObjekt.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;

namespace GlobaleDefinitionen
{
    public class KajwPruefung : PruefungBasis<Kajw>
    {
        /// <summary>
        /// The result is the same for "FeldName", for any other property name, and for null or
        /// empty.
        /// </summary>
        public override FehlerObjekt FuehrePruefungenDurch(Kajw element, string propertyName)
        {
            var aktuelleFehlermeldungen = new FehlerObjekt();
            if (propertyName == "FeldName")
            {
            }
            else if (!string.IsNullOrEmpty(propertyName))
            {
                switch (propertyName)
                {
                }
            }
            return aktuelleFehlermeldungen;
        }
    }
}
