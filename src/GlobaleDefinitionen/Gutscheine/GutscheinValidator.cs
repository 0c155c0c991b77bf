namespace GlobaleDefinitionen
{
    /// <summary>
    /// Prueft einen Gutschein vor dem Speichern (GutsImplementation.Speichere). Der Code setzt keine Regel voraus:
    /// Gutscheine ohne Nummer kommen vor (die Abfragen der offenen Gutscheine schliessen sie aus), Betrag und
    /// Gueltigkeit prueft kein Aufrufer; wie GutsPruefung liefert die Pruefung daher keine Fehler.
    /// </summary>
    public class GutscheinValidator : IGutscheinValidator
    {
        public FehlerObjekt Validate(Guts guts)
        {
            return new FehlerObjekt();
        }
    }
}
