namespace ElvoNex.Tools.CsvExport
{
	/// <summary>
	/// Wandelt ein zu exportierendes Objekt in den Satz, aus dem eine CSV-Zeile entsteht.
	/// </summary>
	public interface ICsvWandler<TExport, TCsv>
	{
		TCsv Wandle(TExport export);
	}
}
