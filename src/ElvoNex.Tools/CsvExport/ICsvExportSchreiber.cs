namespace ElvoNex.Tools.CsvExport
{
	public interface ICsvExportSchreiber<TExport>
	{
		/// <summary>Schreibt direkt in die angegebene Datei (ohne temporaeres Verzeichnis).</summary>
		void BereiteCsvExportVor(string dateipfad);

		void SchreibeCsvZeile(TExport export);

		void SchreibeVorhandeneRestzeilen();

		void SchreibeLeereDateiWennNichtVorhanden();

		void VerschiebeCsvExport();
	}
}
