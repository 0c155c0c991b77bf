namespace GlobaleDefinitionen
{
    /// <summary>
    /// Klasse KabkPruefung - Prüft Objekte der Klasse Kabk
    /// </summary>
    public class KabkPruefung : PruefungBasis<Kabk>
    {
        #region Überschreiben der Prüfungen

        public override FehlerObjekt FuehrePruefungenDurch(Kabk element, string propertyName)
        {
            var fehler = new FehlerObjekt();

            return fehler;
        }

        #endregion
    }
}
