// Stand-in for Microsoft SQL Server (SQL Server cannot be had on this machine): command; T-SQL text and stored procedures run on SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerErsatz
{
	/// <summary>
	/// Befehl: CommandType.Text wird übersetzt (TsqlUebersetzer), CommandType.StoredProcedure führt den Rumpf
	/// der gleichnamigen CREATE PROCEDURE aus Datenbank/ mit den gebundenen Parametern aus.
	/// </summary>
	public sealed class SqlServerErsatzBefehl : DbCommand
	{
		private readonly SqlServerErsatzParameterListe _Parameter = new SqlServerErsatzParameterListe();
		private SqlServerErsatzVerbindung _Verbindung;

		public override string CommandText { get; set; } = "";
		public override int CommandTimeout { get; set; } = 30;
		public override CommandType CommandType { get; set; } = CommandType.Text;
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }

		protected override DbConnection DbConnection
		{
			get => _Verbindung;
			set => _Verbindung = (SqlServerErsatzVerbindung)value;
		}

		protected override DbParameterCollection DbParameterCollection => _Parameter;
		protected override DbTransaction DbTransaction { get; set; }

		/// <summary>
		/// Cancel and Prepare do nothing here; SqlCommand tries to abort the running command and
		/// prepares the statement on the server.
		/// </summary>
		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter() => new SqlServerErsatzParameter();

		public override int ExecuteNonQuery()
		{
			var anweisungen = _Vorbereite(out var werte, out var ohneZaehlung);
			var anzahl = -1;
			foreach (var anweisung in anweisungen)
			{
				using (var befehl = _SqliteBefehl(anweisung, werte))
				{
					var betroffen = befehl.ExecuteNonQuery();
					if (!_LiefertZeilen(anweisung) && !Regex.IsMatch(anweisung, @"^(CREATE|DROP|ALTER)\b", RegexOptions.IgnoreCase))
					{
						anzahl = Math.Max(anzahl, 0) + betroffen;
					}
				}
			}
			return ohneZaehlung ? -1 : anzahl;
		}

		public override object ExecuteScalar()
		{
			using (var leser = ExecuteDbDataReader(CommandBehavior.Default))
			{
				return leser.Read() && leser.FieldCount > 0 ? leser.GetValue(0) : null;
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			var anweisungen = _Vorbereite(out var werte, out _);
			// Earlier statements run without returning rows and only the last one feeds the
			// reader, whereas SQL Server hands every result set of the batch to the reader through
			// NextResult.
			for (var i = 0; i < anweisungen.Count - 1; i++)
			{
				using (var befehl = _SqliteBefehl(anweisungen[i], werte))
				{
					befehl.ExecuteNonQuery();
				}
			}
			var letzter = _SqliteBefehl(anweisungen.Last(), werte);
			var verbindung = _Verbindung;
			return new SqlServerErsatzLeser(letzter.ExecuteReader(), _Verbindung.Katalog, () =>
			{
				letzter.Dispose();
				if ((behavior & CommandBehavior.CloseConnection) != 0) verbindung.Close();
			});
		}

		/// <summary>Die übersetzten SQLite-Anweisungen und die Parameterwerte (Schlüssel: @name klein).</summary>
		private List<string> _Vorbereite(out Dictionary<string, object> werte, out bool ohneZaehlung)
		{
			if (_Verbindung == null || _Verbindung.State != ConnectionState.Open)
			{
				throw new InvalidOperationException("ExecuteReader/ExecuteNonQuery verlangt eine geöffnete Verbindung.");
			}
			var katalog = _Verbindung.Katalog;
			werte = new Dictionary<string, object>();
			ohneZaehlung = false;
			if (CommandType != CommandType.StoredProcedure)
			{
				foreach (var parameter in _Parameter.Alle)
				{
					werte[parameter.Schluessel] = TypUmwandlung.ZuSqlite(parameter.Value);
				}
				return TsqlUebersetzer.TeileAnweisungen(CommandText).Select(a => TsqlUebersetzer.Uebersetze(a, katalog)).ToList();
			}
			var name = Regex.Replace(CommandText.Trim(), @"^(?:\[?dbo\]?\.)?\[?(\w+)\]?$", "$1", RegexOptions.IgnoreCase);
			if (!katalog.Prozeduren.TryGetValue(name, out var prozedur))
			{
				throw new SqlServerErsatzFehler(2812, "Could not find stored procedure '" + CommandText + "'.");
			}
			foreach (var parameter in _Parameter.Alle)
			{
				var deklariert = prozedur.Parameter.FirstOrDefault(p => p.Name.Equals(parameter.Schluessel, StringComparison.OrdinalIgnoreCase));
				if (deklariert == null)
				{
					throw new SqlServerErsatzFehler(8145, parameter.ParameterName + " is not a parameter for procedure " + prozedur.Name + ".");
				}
				werte[parameter.Schluessel] = TypUmwandlung.ZuSqlite(TypUmwandlung.ZuParameterTyp(parameter.Value, deklariert.Typ));
			}
			var gebunden = werte;
			foreach (var deklariert in prozedur.Parameter.Where(p => !gebunden.ContainsKey(p.Name.ToLowerInvariant())))
			{
				if (!deklariert.HatVorgabe)
				{
					throw new SqlServerErsatzFehler(201, "Procedure or function '" + prozedur.Name + "' expects parameter '" + deklariert.Name + "', which was not supplied.");
				}
				werte[deklariert.Name.ToLowerInvariant()] = deklariert.Vorgabe.Equals("NULL", StringComparison.OrdinalIgnoreCase)
					? DBNull.Value : TypUmwandlung.ZuSqlite(TypUmwandlung.ZuParameterTyp(deklariert.Vorgabe.Trim('\''), deklariert.Typ));
			}
			ohneZaehlung = prozedur.OhneZaehlung;
			return prozedur.Anweisungen.Select(a => TsqlUebersetzer.Uebersetze(a, katalog)).ToList();
		}

		private SqliteCommand _SqliteBefehl(string sql, Dictionary<string, object> werte)
		{
			var befehl = _Verbindung.Sqlite.CreateCommand();
			befehl.CommandText = sql;
			befehl.CommandTimeout = CommandTimeout;
			// The connection's open transaction is attached without being named, and DbTransaction
			// is never read; SqlCommand throws InvalidOperationException when the connection has a
			// pending local transaction that its Transaction property does not name.
			if (_Verbindung.Transaktion != null)
			{
				befehl.Transaction = _Verbindung.Transaktion.Sqlite;
			}
			foreach (var name in Regex.Matches(sql, @"'(?:[^']|'')*'|(@\w+)").Cast<Match>().Where(m => m.Groups[1].Success).Select(m => m.Value).Distinct())
			{
				if (!werte.TryGetValue(name, out var wert))
				{
					throw new SqlServerErsatzFehler(137, "Must declare the scalar variable \"" + name + "\".");
				}
				befehl.Parameters.Add(new SqliteParameter(name, wert));
			}
			return befehl;
		}

		private static bool _LiefertZeilen(string sql) => Regex.IsMatch(sql, @"^\s*(SELECT|WITH)\b", RegexOptions.IgnoreCase);
	}

	/// <summary>Fehler mit der Nummer, die SQL Server in derselben Lage meldet.</summary>
	public sealed class SqlServerErsatzFehler : DbException
	{
		public SqlServerErsatzFehler(int nummer, string meldung) : base(meldung)
		{
			Number = nummer;
		}

		public int Number { get; }
	}
}
