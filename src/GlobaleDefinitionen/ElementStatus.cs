namespace GlobaleDefinitionen
{
	/// <summary>
	/// Zustand eines Elements (Abbildung) gegenueber der Datenbank.
	/// </summary>
	public enum ElementStatus
	{
		/// <summary>Aus der Datenbank gelesen und nicht veraendert: wird nicht geschrieben.</summary>
		Unveraendert,

		/// <summary>Neues Element: wird eingefuegt.</summary>
		Neu,

		/// <summary>Vom Anwender geaendert: wird aktualisiert.</summary>
		Geaendert,

		/// <summary>Vom Programm geaendert (z.B. Pruefsummen): wird aktualisiert.</summary>
		GeaendertProgramm,

		/// <summary>Geloescht: wird aus der Datenbank entfernt.</summary>
		Geloescht,

		/// <summary>Veraltet: wird nicht mehr bearbeitet.</summary>
		Alt
	}
}
