namespace ElvoNex.Tools.CsvExport
{
	/// <summary>
	/// Erstellt aus einem Satz eine CSV-Zeile; eine leere Zeile bedeutet "keine Zeile".
	/// </summary>
	public interface ICsvExportSatzErsteller<TCsv>
	{
		string ErstelleZeileAus(TCsv exportCsv);
	}
}
