namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Gutscheinart mit offenen Gutscheinen und deren Betrag.
    /// </summary>
    public class Gutscheinart
    {
        /// <summary>Schluessel (cKey).</summary>
        public string Key { get; set; }

        /// <summary>Bezeichnung der Gutscheinart (guta_bez).</summary>
        public string Bezeichnung { get; set; }

        /// <summary>Betrag der Gutscheine (guts_betrag_erstellt).</summary>
        public decimal Betrag { get; set; }
    }
}
