namespace GlobaleDefinitionen
{
    /// <summary>
    /// Prueft einen Gutschein vor dem Speichern (GutsImplementation.Speichere) auf das, was seine eigenen Felder verlangen:
    /// der Betrag ist nicht negativ, die Gueltigkeit endet nicht vor ihrem Beginn. Jede verletzte Regel ergibt einen Fehler.
    /// Gutscheine ohne Nummer kommen vor (die Abfragen der offenen Gutscheine schliessen sie aus).
    /// </summary>
    public class GutscheinValidator : IGutscheinValidator
    {
        public FehlerObjekt Validate(Guts guts)
        {
            var fehler = new FehlerObjekt();
            if (guts.guts_betrag_erstellt < 0)
            {
                fehler.Add(new Fehler { Fehlermeldung = string.Format("Gutschein mit Nummer {0} hat einen negativen Betrag.", guts.guts_nummer) });
            }
            if (guts.guts_gueltig_bis < guts.guts_gueltig_von)
            {
                fehler.Add(new Fehler { Fehlermeldung = string.Format("Gutschein mit Nummer {0} endet vor Beginn seiner Gueltigkeit.", guts.guts_nummer) });
            }
            return fehler;
        }
    }
}
