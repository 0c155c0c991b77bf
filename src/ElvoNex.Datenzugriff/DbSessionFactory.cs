using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Liefert fuer jeden Aufruf denselben Datenbankzugriff (ohne Angabe: die Standardverbindung des Prozesses).
	/// </summary>
	public class DbSessionFactory : IDbSessionFactory
	{
		private readonly string _ConnectionString;
		private readonly string _ProviderName;

		public DbSessionFactory()
			: this(null, null)
		{
		}

		public DbSessionFactory(string connectionString, string providerName = null)
		{
			_ConnectionString = connectionString;
			_ProviderName = providerName;
		}

		public IDbZugriff ErzeugeDbZugriff(ServerParameter serverParameter)
		{
			return new DbZugriff(_ConnectionString ?? DbEinstellungen.StandardVerbindung, _ProviderName);
		}
	}
}
