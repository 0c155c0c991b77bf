namespace Implementationen
{
	public interface IDateiZipper
	{
		/// <summary>Das zu packende Verzeichnis; das Archiv entsteht daneben als &lt;Verzeichnis&gt;.zip.</summary>
		string Verzeichnis { get; set; }

		/// <summary>0 = ohne Kompression, sonst Deflate.</summary>
		short Kompressionsmethode { get; set; }

		bool ArchiveErstellt { get; }

		/// <summary>Der Dateiname des Archivs ohne Pfad.</summary>
		string ZipDateiName { get; }

		void PackeVerzeichnis();
	}
}
