/*
 * Packs a directory into a zip placed next to it. PackeVerzeichnis first resets its results; when
 * the directory is missing or holds no file in any subfolder, it returns without an archive.
 * Otherwise it replaces any old archive of the same name and sets ArchiveErstellt and
 * ZipDateiName.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Implementationen
{
	/// <summary>
	/// Packt den Inhalt eines Verzeichnisses in &lt;Verzeichnis&gt;.zip im uebergeordneten Verzeichnis.
	/// Ein fehlendes oder leeres Verzeichnis ergibt kein Archiv.
	/// </summary>
	public class DateiZipper : IDateiZipper
	{
		public string Verzeichnis { get; set; }

		public short Kompressionsmethode { get; set; }

		public bool ArchiveErstellt { get; private set; }

		public string ZipDateiName { get; private set; }

		public void PackeVerzeichnis()
		{
			// Cleared first so a failed or skipped run does not leave the result of an earlier
			// call.
			ArchiveErstellt = false;
			ZipDateiName = null;

			if (string.IsNullOrEmpty(Verzeichnis) || !Directory.Exists(Verzeichnis) || !Directory.EnumerateFiles(Verzeichnis, "*", SearchOption.AllDirectories).Any())
			{
				return;
			}

			// Strips trailing separators, so "C:\x\" gives "C:\x.zip" beside the folder, not
			// "C:\x\.zip" inside it.
			string verzeichnis = Verzeichnis.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			string zipDatei = verzeichnis + ".zip";

			// CreateFromDirectory throws if the target file exists, so an old archive is removed
			// first.
			if (File.Exists(zipDatei))
			{
				File.Delete(zipDatei);
			}

			// Only 0 means no compression; any other value gives Optimal.
			CompressionLevel stufe = Kompressionsmethode == 0 ? CompressionLevel.NoCompression : CompressionLevel.Optimal;
			// false stores the directory's contents at the archive root, without the directory
			// name as a top folder.
			ZipFile.CreateFromDirectory(verzeichnis, zipDatei, stufe, false);

			ZipDateiName = Path.GetFileName(zipDatei);
			ArchiveErstellt = true;
		}
	}
}
