// Stand-in for Microsoft SQL Server (SQL Server cannot be had on this machine): reads the T-SQL scripts of Datenbank/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServerErsatz
{
	internal sealed class ProzedurParameter
	{
		public string Name;
		public string Typ;
		public bool HatVorgabe;
		public string Vorgabe;
	}

	internal sealed class Prozedur
	{
		public string Name;
		public List<ProzedurParameter> Parameter = new List<ProzedurParameter>();
		public List<string> Anweisungen = new List<string>();
		public bool OhneZaehlung;
	}

	internal sealed class Funktion
	{
		public string Name;
		public List<string> Parameter = new List<string>();
		public string Abfrage;
	}

	/// <summary>
	/// Was die Skripte in Datenbank/ enthalten: Tabellen (mit den T-SQL-Typen ihrer Spalten), Prozeduren, Funktionen
	/// und die Stapel, die eine neue Datei aufbauen.
	/// </summary>
	internal sealed class SkriptKatalog
	{
		private static readonly Dictionary<string, SkriptKatalog> _Geladen = new Dictionary<string, SkriptKatalog>();

		/// <summary>Spaltenname → T-SQL-Typ (z. B. "decimal(18,4)"); für Ausdrücke ohne deklarierten Typ.</summary>
		public readonly Dictionary<string, string> SpaltenTypen = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public readonly Dictionary<string, Prozedur> Prozeduren = new Dictionary<string, Prozedur>(StringComparer.OrdinalIgnoreCase);
		public readonly Dictionary<string, Funktion> Funktionen = new Dictionary<string, Funktion>(StringComparer.OrdinalIgnoreCase);
		/// <summary>Die T-SQL-Stapel, die beim Anlegen einer Datei laufen (Tabellen und Daten).</summary>
		public readonly List<string> Aufbau = new List<string>();

		public static SkriptKatalog Lade(string ordner)
		{
			lock (_Geladen)
			{
				if (!_Geladen.TryGetValue(ordner, out var katalog))
				{
					katalog = new SkriptKatalog();
					foreach (var datei in Directory.GetFiles(ordner, "*.sql").OrderBy(d => d, StringComparer.Ordinal))
					{
						// A batch ends only at a line holding nothing but GO; SQL Server tools
						// also accept a repeat count after GO, such as GO 5, which here stays
						// inside the batch text.
						foreach (var stapel in Regex.Split(File.ReadAllText(datei), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
						{
							katalog._NimmAuf(stapel);
						}
					}
					_Geladen[ordner] = katalog;
				}
				return katalog;
			}
		}

		private void _NimmAuf(string stapel)
		{
			var text = TsqlUebersetzer.OhneKommentare(stapel).Trim();
			if (text.Length == 0)
			{
				return;
			}
			var kopf = Regex.Match(text, @"^CREATE\s+(PROC|PROCEDURE|FUNCTION|TABLE)\s+((?:\[?dbo\]?\.)?\[?(\w+)\]?)", RegexOptions.IgnoreCase);
			var art = kopf.Success ? kopf.Groups[1].Value.ToUpperInvariant() : "";
			if (art == "TABLE")
			{
				LeseTabelle(text);
				Aufbau.Add(text);
			}
			else if (art == "FUNCTION")
			{
				_LeseFunktion(kopf.Groups[3].Value, text.Substring(kopf.Length));
			}
			else if (art != "")
			{
				_LeseProzedur(kopf.Groups[3].Value, text.Substring(kopf.Length));
			}
			else
			{
				Aufbau.Add(text);
			}
		}

		/// <summary>Merkt sich die Spaltentypen eines CREATE TABLE (auch für Tabellen, die zur Laufzeit angelegt werden).</summary>
		public void LeseTabelle(string createTable)
		{
			var auf = createTable.IndexOf('(');
			if (auf < 0)
			{
				return;
			}
			var inhalt = createTable.Substring(auf + 1, TsqlUebersetzer.SchliessendeKlammer(createTable, auf) - auf - 1);
			lock (SpaltenTypen)
			{
				foreach (var teil in TsqlUebersetzer.TeileAufKomma(inhalt))
				{
					var spalte = Regex.Match(teil, @"^\s*\[?([\w]+)\]?\s+(\w+(?:\s*\([^)]*\))?)");
					if (spalte.Success && !Regex.IsMatch(spalte.Groups[1].Value, "^(CONSTRAINT|PRIMARY|UNIQUE|FOREIGN|CHECK)$", RegexOptions.IgnoreCase))
					{
						SpaltenTypen[spalte.Groups[1].Value] = Regex.Replace(spalte.Groups[2].Value, @"\s+", "").ToLowerInvariant();
					}
				}
			}
		}

		private void _LeseProzedur(string name, string rest)
		{
			var prozedur = new Prozedur { Name = name };
			var als = Regex.Match(rest, @"\bAS\b\s*(?=BEGIN\b|SET\b|SELECT\b|INSERT\b|UPDATE\b|DELETE\b|$)", RegexOptions.IgnoreCase);
			var kopf = rest.Substring(0, als.Index).Trim();
			if (kopf.StartsWith("(") && kopf.EndsWith(")"))
			{
				kopf = kopf.Substring(1, kopf.Length - 2);
			}
			foreach (var teil in TsqlUebersetzer.TeileAufKomma(kopf))
			{
				// A trailing OUT or OUTPUT is matched and dropped, so the parameter is bound as
				// input only, while SQL Server passes its final value back to the caller.
				var p = Regex.Match(teil.Trim(), @"^(@\w+)\s+(?:AS\s+)?(\w+(?:\s*\([^)]*\))?)(?:\s*=\s*(.+?))?(?:\s+(?:OUT|OUTPUT))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (p.Success)
				{
					prozedur.Parameter.Add(new ProzedurParameter
					{
						Name = p.Groups[1].Value,
						Typ = Regex.Replace(p.Groups[2].Value, @"\s+", "").ToLowerInvariant(),
						HatVorgabe = p.Groups[3].Success,
						Vorgabe = p.Groups[3].Success ? p.Groups[3].Value.Trim() : null
					});
				}
			}
			var rumpf = rest.Substring(als.Index + als.Length).Trim();
			var block = Regex.Match(rumpf, @"^BEGIN\b(.*)\bEND\s*;?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (block.Success)
			{
				rumpf = block.Groups[1].Value;
			}
			// Statements are split only at semicolons outside quotes and brackets; SQL Server
			// needs no semicolon between statements, so two statements without one become a single
			// entry here.
			foreach (var anweisung in TsqlUebersetzer.TeileAnweisungen(rumpf))
			{
				if (Regex.IsMatch(anweisung, @"^SET\s+NOCOUNT\s+ON$", RegexOptions.IgnoreCase))
				{
					prozedur.OhneZaehlung = true;
				}
				else if (!Regex.IsMatch(anweisung, @"^SET\s+NOCOUNT\s+OFF$", RegexOptions.IgnoreCase))
				{
					prozedur.Anweisungen.Add(anweisung);
				}
			}
			Prozeduren[name] = prozedur;
		}

		private void _LeseFunktion(string name, string rest)
		{
			var funktion = new Funktion { Name = name };
			var auf = rest.IndexOf('(');
			var zu = TsqlUebersetzer.SchliessendeKlammer(rest, auf);
			foreach (var teil in TsqlUebersetzer.TeileAufKomma(rest.Substring(auf + 1, zu - auf - 1)))
			{
				funktion.Parameter.Add(Regex.Match(teil, @"@\w+").Value);
			}
			var ruecksprung = Regex.Match(rest.Substring(zu), @"\bRETURN\b\s*", RegexOptions.IgnoreCase);
			var abfrage = rest.Substring(zu + ruecksprung.Index + ruecksprung.Length).Trim();
			if (abfrage.StartsWith("("))
			{
				abfrage = abfrage.Substring(1, TsqlUebersetzer.SchliessendeKlammer(abfrage, 0) - 1);
			}
			funktion.Abfrage = abfrage.Trim();
			Funktionen[name] = funktion;
		}
	}
}
