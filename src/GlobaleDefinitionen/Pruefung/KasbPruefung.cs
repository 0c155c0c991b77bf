namespace GlobaleDefinitionen
{
    /// <summary>
    /// Klasse KasbPruefung - Prüft Objekte der Klasse Kasb
    /// </summary>
    public class KasbPruefung : PruefungBasis<Kasb>
    {
        #region Überschreiben der Prüfungen

        public override FehlerObjekt FuehrePruefungenDurch(Kasb element, string propertyName)
        {
            var fehler = new FehlerObjekt();

            return fehler;
        }

        #endregion
    }
}
