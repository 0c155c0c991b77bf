using System.Data;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Zugriff auf eine Datenbank.
	/// </summary>
	public interface IDbZugriff
	{
		/// <summary>Erzeugt eine neue, noch nicht geoeffnete Verbindung.</summary>
		IDbConnection ErzeugeVerbindung();
	}
}
