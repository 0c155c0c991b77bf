using System;
using System.Data;
using System.IO;
using ElvoNex.Datenzugriff;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElvoNex.Kasse.Tests
{
	/// <summary>
	/// Eine frische Datenbank aus Datenbank/ im Ersatz fuer SQL Server und ein leerer Ordner, fuer einen Test.
	/// Alle Verbindungen (DSN=Kasse;, DSN=WinWa; ...) gehen in dieselbe Datei; mit kasseGetrennt geht DSN=Kasse; in eine
	/// eigene, und <see cref="FuehreAus"/>/<see cref="Wert"/> arbeiten auf dieser.
	/// </summary>
	public sealed class TestDatenbank : IDisposable
	{
		private readonly string _Verbindung = "DSN=WinWa;";

		public TestDatenbank(bool kasseGetrennt = false)
		{
			Ordner = Path.Combine(Path.GetTempPath(), "ElvoNex.Tests." + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Ordner);
			// This variable is process-wide, so the assembly turns off test parallelization and
			// two databases never share it.
			Environment.SetEnvironmentVariable("SQLSERVERERSATZ_DATEI", Path.Combine(Ordner, "datenbank.sqlite"));
			// Without separation, DSN=Kasse; uses the same file and _Verbindung stays DSN=WinWa;.
			if (!kasseGetrennt)
				return;
			Environment.SetEnvironmentVariable("SQLSERVERERSATZ_DATEI_KASSE", Path.Combine(Ordner, "kasse.sqlite"));
			_Verbindung = "DSN=Kasse;";
		}

		public string Ordner { get; }

		/// <summary>Fuehrt Anweisungen (T-SQL, durch ';' getrennt) auf der Datenbank aus.</summary>
		public void FuehreAus(string sql)
		{
			using (var verbindung = new DbZugriff(_Verbindung).ErzeugeVerbindung())
			{
				verbindung.Open();
				// Splits only on ";\n", so a ';' inside a literal stays in its statement. A
				// trailing ";\n" leaves an empty entry, which is dropped.
				foreach (var anweisung in sql.Split(new[] { ";\n" }, StringSplitOptions.RemoveEmptyEntries))
				{
					using (var befehl = verbindung.CreateCommand())
					{
						befehl.CommandText = anweisung;
						befehl.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>Der erste Wert der ersten Zeile einer Abfrage.</summary>
		public object Wert(string sql)
		{
			using (var verbindung = new DbZugriff(_Verbindung).ErzeugeVerbindung())
			{
				verbindung.Open();
				using (var befehl = verbindung.CreateCommand())
				{
					befehl.CommandText = sql;
					return befehl.ExecuteScalar();
				}
			}
		}

		public void Dispose()
		{
			// Cleared so a later test does not reach this deleted file.
			Environment.SetEnvironmentVariable("SQLSERVERERSATZ_DATEI", null);
			Environment.SetEnvironmentVariable("SQLSERVERERSATZ_DATEI_KASSE", null);
			// A file that is still locked leaves the folder in temp rather than failing the test.
			try { Directory.Delete(Ordner, true); }
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }
		}
	}
}
