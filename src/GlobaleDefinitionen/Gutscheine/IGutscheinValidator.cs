namespace GlobaleDefinitionen
{
    /// <summary>
    /// Prueft einen Gutschein vor dem Speichern.
    /// </summary>
    public interface IGutscheinValidator
    {
        /// <summary>Die Fehler des Gutscheins; leer, wenn er gespeichert werden darf.</summary>
        FehlerObjekt Validate(Guts guts);
    }
}
