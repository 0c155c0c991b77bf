using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Die Einstellungen des Datenzugriffs aus der Konfigurationsdatei des Programms (appSettings).
	/// </summary>
	public static class DbEinstellungen
	{
		/// <summary>appSettings-Schluessel: invariant name des ADO.NET-Providers fuer alle Verbindungen.</summary>
		public const string SchluesselProvider = "ElvoNex.Datenzugriff.Provider";

		/// <summary>appSettings-Schluessel: Verbindung des Servers, wenn kein IDbZugriff gesetzt wurde.</summary>
		public const string SchluesselVerbindung = "ElvoNex.Datenzugriff.Verbindung";

		/// <summary>appSettings-Schluessel: Verbindung zur lokalen Datenbank der Kasse.</summary>
		public const string SchluesselKasseVerbindung = "ElvoNex.Kasse.Verbindung";

		public const string ProviderOdbc = "System.Data.Odbc";
		public const string ProviderSqlClient = "System.Data.SqlClient";

		/// <summary>Verbindung des Servers ohne Einstellung: die zentrale Datenbank WinWa.</summary>
		public const string VerbindungOhneEinstellung = "DSN=WinWa;";

		/// <summary>Verbindung der Kasse ohne Einstellung.</summary>
		public const string KasseVerbindungOhneEinstellung = "DSN=Kasse;";

		private static readonly Regex _Dsn = new Regex(@"(^|;)\s*DSN\s*=", RegexOptions.IgnoreCase);
		private static readonly ConcurrentDictionary<string, DbProviderFactory> _Factories =
			new ConcurrentDictionary<string, DbProviderFactory>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Der eingestellte Provider oder null.</summary>
		public static string Provider
		{
			get { return _Lies(SchluesselProvider); }
		}

		public static string StandardVerbindung
		{
			get { return _Lies(SchluesselVerbindung) ?? VerbindungOhneEinstellung; }
		}

		public static string KasseVerbindung
		{
			get { return _Lies(SchluesselKasseVerbindung) ?? KasseVerbindungOhneEinstellung; }
		}

		/// <summary>
		/// Der Provider fuer eine Verbindung: der eingestellte, sonst ODBC fuer "DSN=" und SqlClient fuer alle anderen.
		/// </summary>
		public static string ProviderFuer(string connectionString)
		{
			var provider = Provider;
			if (provider != null)
				return provider;
			return _Dsn.IsMatch(connectionString ?? string.Empty) ? ProviderOdbc : ProviderSqlClient;
		}

		public static DbProviderFactory HoleFactory(string providerName)
		{
			return _Factories.GetOrAdd(providerName, _ErmittleFactory);
		}

		private static DbProviderFactory _ErmittleFactory(string providerName)
		{
			try
			{
				return DbProviderFactories.GetFactory(providerName);
			}
			catch (Exception e)
			{
				if (string.Equals(providerName, ProviderOdbc, StringComparison.OrdinalIgnoreCase))
					return OdbcFactory.Instance;
				if (string.Equals(providerName, ProviderSqlClient, StringComparison.OrdinalIgnoreCase))
					return SqlClientFactory.Instance;
				throw new InvalidOperationException(
					$"Der ADO.NET-Provider '{providerName}' (Einstellung {SchluesselProvider}) ist nicht in <system.data><DbProviderFactories> eingetragen.", e);
			}
		}

		private static string _Lies(string schluessel)
		{
			var wert = ConfigurationManager.AppSettings[schluessel];
			return string.IsNullOrWhiteSpace(wert) ? null : wert.Trim();
		}
	}
}
