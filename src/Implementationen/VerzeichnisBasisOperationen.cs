/*
 * Checks whether a folder exists, deletes a folder's files matching a search pattern, or deletes a
 * folder with all its contents, via System.IO.
 */
using System.IO;

namespace Implementationen
{
	public class VerzeichnisBasisOperationen : IVerzeichnisBasisOperationen
	{
		public bool ExistiertDasVerzeichnis(string verzeichnis)
		{
			return Directory.Exists(verzeichnis);
		}

		public void LoescheAusVerzeichnis(string verzeichnis, string suchmuster)
		{
			foreach (string datei in Directory.GetFiles(verzeichnis, suchmuster))
			{
				File.Delete(datei);
			}
		}

		public void LoescheVerzeichnis(string verzeichnis)
		{
			Directory.Delete(verzeichnis, true);
		}
	}
}
