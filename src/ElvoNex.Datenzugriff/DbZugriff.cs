using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Zugriff auf eine Datenbank ueber eine ADO.NET-Provider-Factory.
	/// </summary>
	public class DbZugriff : IDbZugriff
	{
		[ThreadStatic]
		private static IDbZugriff _ImThread;

		public DbZugriff(string connectionString)
			: this(connectionString, null)
		{
		}

		/// <param name="connectionString">Die Verbindung.</param>
		/// <param name="providerName">Der Provider; null: der eingestellte bzw. der zur Verbindung passende (<see cref="DbEinstellungen.ProviderFuer"/>).</param>
		public DbZugriff(string connectionString, string providerName)
		{
			if (string.IsNullOrWhiteSpace(connectionString))
				throw new ArgumentNullException(nameof(connectionString));
			ConnectionString = connectionString;
			ProviderName = string.IsNullOrWhiteSpace(providerName) ? DbEinstellungen.ProviderFuer(connectionString) : providerName;
		}

		/// <summary>Der Zugriff, auf den die Kasse diesen Thread umgeschaltet hat (null: keiner).</summary>
		public static IDbZugriff ImThread
		{
			get { return _ImThread; }
			set { _ImThread = value; }
		}

		/// <summary>
		/// Der Zugriff aller ohne eigenen: der im Thread umgeschaltete, sonst die Standardverbindung des Prozesses
		/// (Einstellung <see cref="DbEinstellungen.SchluesselVerbindung"/>).
		/// </summary>
		public static IDbZugriff Standard
		{
			get { return _ImThread ?? new DbZugriff(DbEinstellungen.StandardVerbindung); }
		}

		public string ConnectionString { get; }

		public string ProviderName { get; }

		public IDbConnection ErzeugeVerbindung()
		{
			var verbindung = DbEinstellungen.HoleFactory(ProviderName).CreateConnection();
			if (verbindung == null)
				throw new InvalidOperationException($"Der Provider '{ProviderName}' erzeugt keine Verbindungen.");
			verbindung.ConnectionString = ConnectionString;
			return verbindung;
		}
	}
}
