namespace GlobaleDefinitionen
{
    /// <summary>
    /// Klasse DruoPruefung - Prüft Objekte der Klasse Druo
    /// </summary>
    public class DruoPruefung : PruefungBasis<Druo>
    {
        #region Überschreiben der Prüfungen

        public override FehlerObjekt FuehrePruefungenDurch(Druo element, string propertyName)
        {
            var fehler = new FehlerObjekt();

            return fehler;
        }

        #endregion
    }
}
