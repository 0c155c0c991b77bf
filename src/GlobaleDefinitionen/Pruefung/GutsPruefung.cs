namespace GlobaleDefinitionen
{
    /// <summary>
    /// Klasse GutsPruefung - Prüft Objekte der Klasse Guts
    /// </summary>
    public class GutsPruefung : PruefungBasis<Guts>
    {
        #region Überschreiben der Prüfungen

        public override FehlerObjekt FuehrePruefungenDurch(Guts element, string propertyName)
        {
            var fehler = new FehlerObjekt();

            return fehler;
        }

        #endregion
    }
}
