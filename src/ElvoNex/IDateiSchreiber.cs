using System.Collections.Generic;
using System.Text;

namespace ElvoNex
{
	public interface IDateiSchreiber
	{
		/// <summary>
		/// Haengt die Zeilen an die Datei an (legt sie an, wenn sie fehlt; ohne Zeilen entsteht eine leere Datei).
		/// Zeilenende CR LF, ohne Byte-Order-Mark; ohne Kodierung UTF-8.
		/// </summary>
		void Schreibe(IEnumerable<string> zeilen, string dateipfad, Encoding encoding = null);
	}
}
