namespace GlobaleDefinitionen
{
    /// <summary>
    /// Klasse KalwPruefung - Prüft Objekte der Klasse Kalw
    /// </summary>
    public class KalwPruefung : PruefungBasis<Kalw>
    {
        #region Überschreiben der Prüfungen

        public override FehlerObjekt FuehrePruefungenDurch(Kalw element, string propertyName)
        {
            var fehler = new FehlerObjekt();

            return fehler;
        }

        #endregion
    }
}
