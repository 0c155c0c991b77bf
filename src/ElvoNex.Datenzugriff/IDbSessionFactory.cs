using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Liefert den Datenbankzugriff fuer einen Aufruf.
	/// </summary>
	public interface IDbSessionFactory
	{
		IDbZugriff ErzeugeDbZugriff(ServerParameter serverParameter);
	}
}
