/*
 * Thin wrappers over System.IO File, Directory and Path, so callers can swap file access through
 * IDateiBasisOperationen.
 */
using System.IO;
using System.Text;

namespace Implementationen
{
	public class DateiBasisOperationen : IDateiBasisOperationen
	{
		public bool ExistiertDieDatei(string pfad)
		{
			return File.Exists(pfad);
		}

		public bool ExistiertDieDateiImVerzeichnis(string verzeichnis, string dateiname)
		{
			return File.Exists(Path.Combine(verzeichnis, dateiname));
		}

		public void DateiLoeschen(string pfad)
		{
			File.Delete(pfad);
		}

		public void DateiKopieren(string quelle, string ziel)
		{
			// The true argument overwrites an existing target instead of throwing.
			File.Copy(quelle, ziel, true);
		}

		public void ErstelleVerzeichnis(string verzeichnis)
		{
			// Does nothing if the directory already exists.
			Directory.CreateDirectory(verzeichnis);
		}

		public void SchreibeByteArrayInDatei(string pfad, byte[] daten)
		{
			File.WriteAllBytes(pfad, daten);
		}

		public void SchreibeStringInDatei(string pfad, string inhalt)
		{
			// UTF8Encoding(false) writes no byte order mark at the start of the file.
			File.WriteAllText(pfad, inhalt, new UTF8Encoding(false));
		}

		public byte[] LeseDateiBytes(string pfad)
		{
			return File.ReadAllBytes(pfad);
		}

		public string FuegeZusammen(string pfad, string dateiname)
		{
			return Path.Combine(pfad, dateiname);
		}
	}
}
