namespace ElvoNex.Tools
{
	public interface IBildKonverter
	{
		/// <summary>Das Bild (PNG, JPG, BMP, GIF) als einfarbige BMP-Datei fuer den Bondrucker.</summary>
		byte[] KonvertiereBildFuerBondrucker(byte[] daten, string dateiendung);

		/// <summary>Das Bild als PNG in Base64 fuer die Vorschau.</summary>
		string KonvertiereBildFuerVorschau(byte[] daten);
	}
}
