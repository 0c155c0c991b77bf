namespace GlobaleDefinitionen
{
    /// <summary>
    /// Prueft einen Gutschein vor dem Speichern: er muss eine Nummer haben, sein Betrag darf nicht negativ sein
    /// und das Ende der Gueltigkeit nicht vor ihrem Beginn liegen.
    /// </summary>
    public class GutscheinValidator : IGutscheinValidator
    {
        private const string _ImplementationsTyp = "GutscheinValidator";

        public FehlerObjekt Validate(Guts guts)
        {
            var fehler = new FehlerObjekt();
            if (guts == null)
            {
                fehler.Add(_Fehler("Es wurde kein Gutschein uebergeben."));
                return fehler;
            }

            if (string.IsNullOrWhiteSpace(guts.guts_nummer))
                fehler.Add(_Fehler("Der Gutschein hat keine Nummer."));

            if (guts.guts_betrag_erstellt < 0)
                fehler.Add(_Fehler(string.Format("Der Betrag des Gutscheins {0} ist negativ.", guts.guts_nummer)));

            if (guts.guts_gueltig_bis.HasValue && guts.guts_gueltig_bis.Value < guts.guts_gueltig_von)
                fehler.Add(_Fehler(string.Format("Der Gutschein {0} ist bis vor dem Beginn seiner Gueltigkeit gueltig.", guts.guts_nummer)));

            return fehler;
        }

        private static Fehler _Fehler(string meldung)
        {
            return new Fehler { Fehlermeldung = meldung, Anzeigetext = meldung, ImplementationsTyp = _ImplementationsTyp };
        }
    }
}
