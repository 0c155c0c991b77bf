/*
 * Appends tab-separated log lines to a file in a configurable directory, falling back to the temp
 * directory. The public methods build the line; _SchreibeZeile, which the checksum log also uses,
 * adds the timestamp and writes it.
 */
using System;
using System.Configuration;
using System.IO;
using GlobaleDefinitionen;

namespace ElvoNex
{
	public enum LogLevel
	{
		Error
	}

	/// <summary>
	/// Schreibt in ElvoNex.log im Log-Verzeichnis: die Einstellung "ElvoNex.LogVerzeichnis" (appSettings),
	/// ohne sie das temporaere Verzeichnis. Eine Zeile je Eintrag, Felder durch Tabulatoren getrennt:
	/// Zeit, Level, Benutzer, Programm, Meldung[, Ausnahme]. Fehler beim Schreiben werden verschluckt.
	/// </summary>
	public static class LogSchreiber
	{
		private const string _EinstellungLogVerzeichnis = "ElvoNex.LogVerzeichnis";
		private const string _Dateiname = "ElvoNex.log";
		private static readonly object _Sperre = new object();

		public static void SchreibeException(Exception ex, string userId, string programm)
		{
			SchreibeLogEintrag(LogLevel.Error, ex?.Message, userId, programm, ex);
		}

		public static void SchreibeLogEintrag(LogLevel level, string meldung, string userId, string programm, Exception ausnahme = null)
		{
			// The level prints by its name, e.g. Error; null fields become empty between the tabs.
			string zeile = string.Join("\t", level, userId, programm, meldung);
			// Line breaks in the exception text become " | ", so each entry stays on one line.
			_SchreibeZeile(_Dateiname, ausnahme == null ? zeile : zeile + "\t" + ausnahme.ToString().Replace(Environment.NewLine, " | "));
		}

		public static FehlerObjekt SchreibeLogEintragUndGebeFehlerObjektZurueck(ServerParameter serverParameter, FehlerObjekt fehler)
		{
			SchreibeLogEintrag(LogLevel.Error, fehler?.ToString(), serverParameter?.UserId, "IPOS");
			return fehler;
		}

		internal static void _SchreibeZeile(string dateiname, string meldung)
		{
			try
			{
				string verzeichnis = ConfigurationManager.AppSettings[_EinstellungLogVerzeichnis];
				if (string.IsNullOrEmpty(verzeichnis))
				{
					verzeichnis = Path.GetTempPath();
				}

				// Serialises writers inside this process so that lines do not interleave.
				lock (_Sperre)
				{
					Directory.CreateDirectory(verzeichnis);
					// Local time, to the second.
					File.AppendAllText(Path.Combine(verzeichnis, dateiname), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + meldung + Environment.NewLine);
				}
			}
			catch
			{
			}
		}
	}
}
