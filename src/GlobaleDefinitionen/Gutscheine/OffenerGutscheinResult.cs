namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ergebnis von IGutsService.NaechsterOffenerGutschein: der reservierte Gutschein oder der Fehler.
    /// </summary>
    public class OffenerGutscheinResult
    {
        public Guts OffenerGutschein { get; set; }

        public FehlerObjekt Fehler { get; set; }
    }
}
