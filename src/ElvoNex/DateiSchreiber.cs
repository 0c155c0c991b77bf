/*
 * Appends lines to a file, each ending in CR LF, in UTF-8 without byte order mark unless another
 * encoding is given.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ElvoNex
{
	public class DateiSchreiber : IDateiSchreiber
	{
		private const string _Zeilenende = "\r\n";

		public void Schreibe(IEnumerable<string> zeilen, string dateipfad, Encoding encoding = null)
		{
			Encoding kodierung = encoding ?? new UTF8Encoding(false);

			// Append mode creates a missing file, even when there are no lines.
			using (var datei = new FileStream(dateipfad, FileMode.Append, FileAccess.Write, FileShare.Read))
			{
				foreach (string zeile in zeilen)
				{
					byte[] daten = kodierung.GetBytes(zeile + _Zeilenende);
					datei.Write(daten, 0, daten.Length);
				}
			}
		}
	}
}
