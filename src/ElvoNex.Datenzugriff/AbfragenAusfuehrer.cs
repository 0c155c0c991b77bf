/*
 * Each call opens its own connection from the injected IDbZugriff, or from the default one
 * resolved at call time, builds a command and disposes the connection when done. Readers are the
 * exception: their connection stays open until the reader is closed. For ODBC connections,
 * commands are rewritten to positional form, and every source parameter is copied into a provider
 * parameter with null converted to DBNull and enums converted to their numeric value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using ElvoNex.Datenzugriff.Abfragen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Fuehrt Anweisungen ueber einen <see cref="IDbZugriff"/> aus (ohne Angabe: die Standardverbindung des Prozesses).
	/// Bei ODBC werden die benannten Parameter (@Name) durch Positionsparameter (?) ersetzt.
	/// </summary>
	public class AbfragenAusfuehrer : IAbfragenAusfuehrer
	{
		private readonly IDbZugriff _DbZugriff;

		public AbfragenAusfuehrer()
			: this(null)
		{
		}

		public AbfragenAusfuehrer(IDbZugriff dbZugriff)
		{
			_DbZugriff = dbZugriff;
		}

		/// <summary>Der Datenbankzugriff, ueber den ausgefuehrt wird.</summary>
		public IDbZugriff AktuellerDbZugriff
		{
			// This is resolved on every access, so a change to DbZugriff.Standard affects the next
			// call of an instance built without a zugriff.
			get { return _DbZugriff ?? DbZugriff.Standard; }
		}

		public int MaxUpdateStat
		{
			get { return 100; }
		}

		public int MaxParameter
		{
			get { return 2000; }
		}

		public int MaxVersuche
		{
			get { return 3; }
		}

		public IDataParameter ErzeugeParameter(string name, object wert)
		{
			return new Abfrageparameter(name, wert);
		}

		public int FuehreStatementAus(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType typ = CommandType.Text)
		{
			using (var verbindung = _OeffneVerbindung())
			using (var befehl = _ErstelleBefehl(verbindung, sql, parameter, typ))
			{
				return befehl.ExecuteNonQuery();
			}
		}

		public IDataReader ErstelleReader(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType typ = CommandType.Text)
		{
			var verbindung = _OeffneVerbindung();
			try
			{
				var befehl = _ErstelleBefehl(verbindung, sql, parameter, typ);
				// CloseConnection ties the connection's lifetime to the reader, so the caller must
				// dispose the reader to release the connection.
				return befehl.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				// The connection is disposed only on failure; after success, the reader owns it.
				verbindung.Dispose();
				throw;
			}
		}

		public int FuehreStatementsAus(ServerParameter serverParameter, IList<KeyValuePair<string, IDataParameter[]>> anweisungen)
		{
			if (anweisungen == null || anweisungen.Count == 0)
				return 0;
			// All statements run in one transaction, and Commit comes only after each of them has
			// succeeded; an exception leaves the transaction uncommitted.
			using (var verbindung = _OeffneVerbindung())
			using (var transaktion = verbindung.BeginTransaction())
			{
				var anzahl = 0;
				foreach (var anweisung in anweisungen)
				{
					using (var befehl = _ErstelleBefehl(verbindung, anweisung.Key, anweisung.Value, CommandType.Text))
					{
						befehl.Transaction = transaktion;
						// ExecuteNonQuery can return -1 for statements that do not count rows, so
						// negatives are treated as 0.
						anzahl += Math.Max(0, befehl.ExecuteNonQuery());
					}
				}
				transaktion.Commit();
				return anzahl;
			}
		}

		private IDbConnection _OeffneVerbindung()
		{
			var verbindung = AktuellerDbZugriff.ErzeugeVerbindung();
			try
			{
				verbindung.Open();
				return verbindung;
			}
			catch
			{
				verbindung.Dispose();
				throw;
			}
		}

		private static IDbCommand _ErstelleBefehl(IDbConnection verbindung, string sql, IDataParameter[] parameter, CommandType typ)
		{
			if (string.IsNullOrWhiteSpace(sql))
				throw new ArgumentNullException(nameof(sql), "Keine SQL-Anweisung angegeben.");
			var liste = (parameter ?? new IDataParameter[0]).Where(p => p != null).ToList();
			var befehl = verbindung.CreateCommand();
			if (verbindung is OdbcConnection)
			{
				// ODBC kennt nur Positionsparameter
				befehl.CommandType = CommandType.Text;
				// Procedures become "EXEC name @A = ?, @B = ?". Other text has its named
				// parameters replaced by ?, and liste becomes the positional list. "a = @X OR b =
				// @X" therefore binds @X twice.
				befehl.CommandText = typ == CommandType.StoredProcedure
					? _ErstelleOdbcProzeduraufruf(sql, liste)
					: SqlTextHelfer.ErsetzeBenannteParameter(sql, liste, out liste);
			}
			else
			{
				befehl.CommandType = typ;
				befehl.CommandText = sql;
			}
			foreach (var quelle in liste)
				befehl.Parameters.Add(_UebertrageParameter(befehl, quelle));
			return befehl;
		}

		private static string _ErstelleOdbcProzeduraufruf(string prozedur, IList<IDataParameter> parameter)
		{
			var argumente = parameter.Select(p => (p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName) + " = ?");
			return "EXEC " + prozedur + " " + string.Join(", ", argumente);
		}

		private static IDbDataParameter _UebertrageParameter(IDbCommand befehl, IDataParameter quelle)
		{
			var ziel = befehl.CreateParameter();
			ziel.ParameterName = quelle.ParameterName;
			ziel.Direction = quelle.Direction;
			var abfrageparameter = quelle as Abfrageparameter;
			// The DbType is copied only when it was set explicitly or when the source is not an
			// Abfrageparameter; otherwise the provider derives it from the value.
			if (abfrageparameter == null || abfrageparameter.IstDbTypeGesetzt)
				ziel.DbType = quelle.DbType;
			ziel.Value = _ErmittleDbWert(quelle.Value);
			return ziel;
		}

		private static object _ErmittleDbWert(object wert)
		{
			if (wert == null)
				return DBNull.Value;
			var typ = wert.GetType();
			// An enum value is sent as its underlying integer type, because providers do not
			// accept enum values directly.
			if (typ.IsEnum)
				return Convert.ChangeType(wert, Enum.GetUnderlyingType(typ));
			return wert;
		}
	}
}
