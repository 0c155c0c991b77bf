// Stand-in for Microsoft SQL Server (SQL Server cannot be had on this machine): provider factory over SQLite.
using System.Data.Common;

namespace SqlServerErsatz
{
	/// <summary>
	/// Fabrik des Ersatz-Providers; in der app.config unter system.data/DbProviderFactories als "SqlServerErsatz" eingetragen.
	/// </summary>
	public sealed class SqlServerErsatzFactory : DbProviderFactory
	{
		public static readonly SqlServerErsatzFactory Instance = new SqlServerErsatzFactory();

		private SqlServerErsatzFactory()
		{
		}

		public override DbConnection CreateConnection() => new SqlServerErsatzVerbindung();

		public override DbCommand CreateCommand() => new SqlServerErsatzBefehl();

		public override DbParameter CreateParameter() => new SqlServerErsatzParameter();

		public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();
	}
}
