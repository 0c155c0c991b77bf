namespace GlobaleDefinitionen
{
    /// <summary>
    /// Prüfen der Benutzereingaben.
    /// </summary>
    public class KabsPruefung : PruefungBasis<Kabs>
    {
        /// <summary>
        /// <see cref="PruefungBasis{T}.FuehrePruefungenDurch"/>
        /// </summary>
        public override FehlerObjekt FuehrePruefungenDurch(Kabs element, string propertyName)
        {
            // No rule applies; a new FehlerObjekt is returned for every element and property.
            FehlerObjekt fehlerObjekt = new FehlerObjekt();
            return fehlerObjekt;
        }
    }
}
