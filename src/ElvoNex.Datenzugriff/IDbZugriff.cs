using System.Data;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Zugriff auf eine Datenbank.
	/// </summary>
	public interface IDbZugriff
	{
		string ConnectionString { get; }

		IDbConnection ErzeugeVerbindung();
	}
}
