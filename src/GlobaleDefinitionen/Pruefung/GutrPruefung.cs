namespace GlobaleDefinitionen
{
    /// <summary>
    /// Klasse GutrPruefung - Prüft Objekte der Klasse Gutr
    /// </summary>
    public class GutrPruefung : PruefungBasis<Gutr>
    {
        #region Überschreiben der Prüfungen

        public override FehlerObjekt FuehrePruefungenDurch(Gutr element, string propertyName)
        {
            var fehler = new FehlerObjekt();

            return fehler;
        }

        #endregion
    }
}
