using System.Data;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Zugriff auf eine Datenbank.
	/// </summary>
	public interface IDbZugriff
	{
		string ConnectionString { get; }

		/// <summary>Der ADO.NET-Provider (invariant name), ueber den die Verbindungen erzeugt werden.</summary>
		string ProviderName { get; }

		/// <summary>Erzeugt eine neue, noch nicht geoeffnete Verbindung.</summary>
		IDbConnection ErzeugeVerbindung();
	}
}
