namespace GlobaleDefinitionen
{
    /// <summary>
    /// Klasse KalvPruefung - Prüft Objekte der Klasse Kalv
    /// </summary>
    public class KalvPruefung : PruefungBasis<Kalv>
    {
        #region Überschreiben der Prüfungen

        public override FehlerObjekt FuehrePruefungenDurch(Kalv element, string propertyName)
        {
            var fehler = new FehlerObjekt();

            return fehler;
        }

        #endregion
    }
}
