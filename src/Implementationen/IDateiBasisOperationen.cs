namespace Implementationen
{
	public interface IDateiBasisOperationen
	{
		bool ExistiertDieDatei(string pfad);

		bool ExistiertDieDateiImVerzeichnis(string verzeichnis, string dateiname);

		void DateiLoeschen(string pfad);

		/// <summary>Kopiert; eine vorhandene Zieldatei wird ueberschrieben.</summary>
		void DateiKopieren(string quelle, string ziel);

		void ErstelleVerzeichnis(string verzeichnis);

		/// <summary>Schreibt die Bytes in die Datei; eine vorhandene wird ueberschrieben.</summary>
		void SchreibeByteArrayInDatei(string pfad, byte[] daten);

		/// <summary>Schreibt den Text (UTF-8) in die Datei; eine vorhandene wird ueberschrieben.</summary>
		void SchreibeStringInDatei(string pfad, string inhalt);

		byte[] LeseDateiBytes(string pfad);

		string FuegeZusammen(string pfad, string dateiname);
	}
}
