using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Auftrag, eine Reihe neuer Gutscheine zu erzeugen (IGutsService.GutscheineErzeugen).
    /// </summary>
    public class NeueGutscheine
    {
        /// <summary>Anzahl der Gutscheine (1 bis 1000).</summary>
        public int Anzahl { get; set; }

        /// <summary>Wert jedes Gutscheins (guts_betrag_erstellt).</summary>
        public decimal Wert { get; set; }

        /// <summary>Fuer den Verkauf bestimmt (guts_fuer_verkauf).</summary>
        public bool? GutscheineFuerVerkaufBestimmt { get; set; }

        /// <summary>Gueltig von (guts_gueltig_von).</summary>
        public DateTime GueltigVon { get; set; }

        /// <summary>Gueltig bis (guts_gueltig_bis).</summary>
        public DateTime? GueltigBis { get; set; }

        /// <summary>Der Key der Filiale (guts_key_fili).</summary>
        public int KassID { get; set; }

        /// <summary>Der Key der Gutscheinart (guts_key_guta).</summary>
        public int GutaID { get; set; }

        /// <summary>Vorsatz der Gutscheinnummer.</summary>
        public string Vorsatz { get; set; }

        /// <summary>Die erste laufende Nummer; die Nummer ist Vorsatz + (Startnummer + i).</summary>
        public int Startnummer { get; set; }
    }
}
