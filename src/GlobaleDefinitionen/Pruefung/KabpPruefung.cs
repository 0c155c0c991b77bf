namespace GlobaleDefinitionen
{
    /// <summary>
    /// Klasse KabpPruefung - Prüft Objekte der Klasse Kabp
    /// </summary>
    public class KabpPruefung : PruefungBasis<Kabp>
    {
        #region Überschreiben der Prüfungen

        public override FehlerObjekt FuehrePruefungenDurch(Kabp element, string propertyName)
        {
            var fehler = new FehlerObjekt();

            return fehler;
        }

        #endregion
    }
}
