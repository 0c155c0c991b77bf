// Stand-in for Microsoft SQL Server (SQL Server cannot be had on this machine): connection, mapped to a SQLite file.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerErsatz
{
	/// <summary>
	/// Verbindung: "DSN=WinWa;", "DSN=Kasse;" oder "Server=…;Database=…" wird über die Einstellungen
	/// SqlServerErsatz.Datei.&lt;Name&gt; bzw. SqlServerErsatz.Datei (oder die Umgebungsvariablen SQLSERVERERSATZ_DATEI_&lt;NAME&gt;
	/// bzw. SQLSERVERERSATZ_DATEI)
	/// auf eine SQLite-Datei abgebildet. Fehlt die Datei, wird sie aus den Skripten in Datenbank/ aufgebaut.
	/// </summary>
	public sealed class SqlServerErsatzVerbindung : DbConnection
	{
		private static readonly object _Aufbausperre = new object();
		private SqliteConnection _Sqlite;
		private string _VerbindungsText = "";

		internal SkriptKatalog Katalog { get; private set; }
		internal SqliteConnection Sqlite => _Sqlite;
		internal SqlServerErsatzTransaktion Transaktion { get; set; }

		public SqlServerErsatzVerbindung()
		{
		}

		public SqlServerErsatzVerbindung(string verbindungsText)
		{
			ConnectionString = verbindungsText;
		}

		public override string ConnectionString
		{
			get => _VerbindungsText;
			// Any text is accepted; SqlConnection throws ArgumentException for keywords it does
			// not support, such as DSN.
			set => _VerbindungsText = value ?? "";
		}

		/// <summary>DSN bzw. Database aus dem Verbindungstext.</summary>
		public override string Database
		{
			get
			{
				var name = Regex.Match(_VerbindungsText, @"(?:^|;)\s*(?:DSN|Database|Initial Catalog)\s*=\s*([^;]+)", RegexOptions.IgnoreCase);
				return name.Success ? name.Groups[1].Value.Trim() : "Standard";
			}
		}

		/// <summary>
		/// Gives the SQLite file path where SqlConnection gives the server name.
		/// </summary>
		public override string DataSource => Datei;
		/// <summary>
		/// Readable while closed, whereas SqlConnection throws InvalidOperationException then.
		/// </summary>
		public override string ServerVersion => "SqlServerErsatz (SQLite " + (_Sqlite?.ServerVersion ?? "-") + ")";
		public override ConnectionState State => _Sqlite?.State ?? ConnectionState.Closed;

		/// <summary>Die SQLite-Datei dieser Verbindung.</summary>
		public string Datei
		{
			get
			{
				var datei = Environment.GetEnvironmentVariable("SQLSERVERERSATZ_DATEI_" + Database.ToUpperInvariant());
				if (string.IsNullOrEmpty(datei)) datei = Environment.GetEnvironmentVariable("SQLSERVERERSATZ_DATEI");
				if (string.IsNullOrEmpty(datei)) datei = ConfigurationManager.AppSettings["SqlServerErsatz.Datei." + Database];
				if (string.IsNullOrEmpty(datei)) datei = ConfigurationManager.AppSettings["SqlServerErsatz.Datei"];
				if (string.IsNullOrEmpty(datei)) datei = Database + ".sqlite";
				return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, datei));
			}
		}

		/// <summary>Der Ordner mit den T-SQL-Skripten: Einstellung SqlServerErsatz.Skripte, sonst ein Ordner "Datenbank" mit *.sql oberhalb des Programms.</summary>
		public static string SkriptOrdner
		{
			get
			{
				var ordner = Environment.GetEnvironmentVariable("SQLSERVERERSATZ_SKRIPTE");
				if (string.IsNullOrEmpty(ordner)) ordner = ConfigurationManager.AppSettings["SqlServerErsatz.Skripte"];
				if (!string.IsNullOrEmpty(ordner))
				{
					return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ordner));
				}
				for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
				{
					var kandidat = Path.Combine(d.FullName, "Datenbank");
					if (Directory.Exists(kandidat) && Directory.GetFiles(kandidat, "*.sql").Any())
					{
						return kandidat;
					}
				}
				throw new InvalidOperationException("SqlServerErsatz: kein Ordner 'Datenbank' mit *.sql gefunden; Einstellung 'SqlServerErsatz.Skripte' setzen.");
			}
		}

		public override void Open()
		{
			// A second Open is ignored; SqlConnection throws InvalidOperationException when
			// already open.
			if (State == ConnectionState.Open)
			{
				return;
			}
			Katalog = SkriptKatalog.Lade(SkriptOrdner);
			var datei = Datei;
			lock (_Aufbausperre)
			{
				if (!File.Exists(datei))
				{
					_BaueDatei(datei);
				}
			}
			_Sqlite = _Oeffne(datei);
		}

		private static SqliteConnection _Oeffne(string datei)
		{
			var sqlite = new SqliteConnection("Data Source=" + datei + ";Version=3;");
			sqlite.Open();
			using (var pragma = sqlite.CreateCommand())
			{
				pragma.CommandText = "PRAGMA busy_timeout = 30000;";
				pragma.ExecuteNonQuery();
			}
			return sqlite;
		}

		/// <summary>Neue Datei aus den Skripten: erst unter einem Hilfsnamen, dann umbenannt (kein halber Aufbau sichtbar).</summary>
		private void _BaueDatei(string datei)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(datei));
			var neu = datei + "." + Guid.NewGuid().ToString("N") + ".neu";
			using (var sqlite = _Oeffne(neu))
			using (var transaktion = sqlite.BeginTransaction())
			{
				foreach (var stapel in Katalog.Aufbau)
				{
					foreach (var anweisung in TsqlUebersetzer.TeileAnweisungen(stapel))
					{
						using (var befehl = sqlite.CreateCommand())
						{
							befehl.Transaction = transaktion;
							befehl.CommandText = TsqlUebersetzer.Uebersetze(anweisung, Katalog);
							befehl.ExecuteNonQuery();
						}
					}
				}
				transaktion.Commit();
			}
			if (File.Exists(datei))
			{
				File.Delete(neu);
			}
			else
			{
				File.Move(neu, datei);
			}
		}

		public override void Close()
		{
			Transaktion = null;
			_Sqlite?.Dispose();
			_Sqlite = null;
		}

		public override void ChangeDatabase(string databaseName)
		{
			// Works on a closed connection too and replaces the whole connection string;
			// SqlConnection requires an open connection and keeps its other settings.
			var offen = State == ConnectionState.Open;
			Close();
			ConnectionString = "Database=" + databaseName;
			if (offen) Open();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			if (State != ConnectionState.Open) throw new InvalidOperationException("Die Verbindung ist nicht geöffnet.");
			// The isolation level is only stored and reported back; SqlConnection applies it to
			// the server transaction.
			Transaktion = new SqlServerErsatzTransaktion(this, _Sqlite.BeginTransaction(), isolationLevel);
			return Transaktion;
		}

		protected override DbCommand CreateDbCommand() => new SqlServerErsatzBefehl { Connection = this };

		protected override void Dispose(bool disposing)
		{
			if (disposing) Close();
			base.Dispose(disposing);
		}
	}

	public sealed class SqlServerErsatzTransaktion : DbTransaction
	{
		private readonly SqlServerErsatzVerbindung _Verbindung;
		private readonly IsolationLevel _Isolation;

		internal SqliteTransaction Sqlite { get; }

		internal SqlServerErsatzTransaktion(SqlServerErsatzVerbindung verbindung, SqliteTransaction sqlite, IsolationLevel isolation)
		{
			_Verbindung = verbindung;
			Sqlite = sqlite;
			_Isolation = isolation;
		}

		public override IsolationLevel IsolationLevel => _Isolation;
		protected override DbConnection DbConnection => _Verbindung;

		public override void Commit()
		{
			Sqlite.Commit();
			_Verbindung.Transaktion = null;
		}

		public override void Rollback()
		{
			Sqlite.Rollback();
			_Verbindung.Transaktion = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _Verbindung.Transaktion == this)
			{
				Rollback();
			}
			base.Dispose(disposing);
		}
	}
}
