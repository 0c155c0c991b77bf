namespace Implementationen
{
	public interface IVerzeichnisBasisOperationen
	{
		bool ExistiertDasVerzeichnis(string verzeichnis);

		/// <summary>Loescht die Dateien des Verzeichnisses, die auf das Suchmuster passen (ohne Unterverzeichnisse).</summary>
		void LoescheAusVerzeichnis(string verzeichnis, string suchmuster);

		/// <summary>Loescht das Verzeichnis mit allem, was darin liegt.</summary>
		void LoescheVerzeichnis(string verzeichnis);
	}
}
