namespace GlobaleDefinitionen.Utilities
{
    /// <summary>
    /// Art des Rabatts eines Rabattgutscheins (gutr_rabatt_in_prozent).
    /// </summary>
    public enum RabattProzent
    {
        /// <summary>Die Reduzierung ist ein Prozentsatz.</summary>
        Prozent,

        /// <summary>Die Reduzierung ist ein Betrag.</summary>
        Betrag
    }
}
