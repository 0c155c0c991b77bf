namespace GlobaleDefinitionen
{
    /// <summary>
    /// Klasse KaluPruefung - Prüft Objekte der Klasse Kalu
    /// </summary>
    public class KaluPruefung : PruefungBasis<Kalu>
    {
        #region Überschreiben der Prüfungen

        public override FehlerObjekt FuehrePruefungenDurch(Kalu element, string propertyName)
        {
            var fehler = new FehlerObjekt();

            return fehler;
        }

        #endregion
    }
}
