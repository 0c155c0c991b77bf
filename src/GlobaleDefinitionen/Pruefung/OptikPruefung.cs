namespace GlobaleDefinitionen
{
    /// <summary>
    /// Klasse OptikPruefung - Prüft Objekte der Klasse Optik
    /// </summary>
    public class OptikPruefung : PruefungBasis<Optik>
    {
        #region Überschreiben der Prüfungen

        public override FehlerObjekt FuehrePruefungenDurch(Optik element, string propertyName)
        {
            var fehler = new FehlerObjekt();

            return fehler;
        }

        #endregion
    }
}
