using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Fuehrt SQL-Anweisungen und gespeicherte Prozeduren aus. Fehler werden als Ausnahme weitergegeben.
	/// </summary>
	public interface IAbfragenAusfuehrer
	{
		/// <summary>Hoechstzahl der Anweisungen einer Stapelverarbeitung.</summary>
		int MaxUpdateStat { get; }

		/// <summary>Hoechstzahl der Parameter einer Stapelverarbeitung.</summary>
		int MaxParameter { get; }

		/// <summary>Hoechstzahl der Versuche einer Stapelverarbeitung.</summary>
		int MaxVersuche { get; }

		/// <summary>Erzeugt einen Parameter; null wird zu DBNull.</summary>
		IDataParameter ErzeugeParameter(string name, object wert);

		/// <summary>Fuehrt eine Anweisung aus und gibt die Anzahl der betroffenen Zeilen zurueck.</summary>
		int FuehreStatementAus(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType typ = CommandType.Text);

		/// <summary>Fuehrt eine Abfrage aus; der Reader schliesst beim Schliessen seine Verbindung.</summary>
		IDataReader ErstelleReader(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType typ = CommandType.Text);

		/// <summary>Fuehrt mehrere Anweisungen in einer Transaktion aus; gibt die Summe der betroffenen Zeilen zurueck.</summary>
		int FuehreStatementsAus(ServerParameter serverParameter, IList<KeyValuePair<string, IDataParameter[]>> anweisungen);
	}
}
