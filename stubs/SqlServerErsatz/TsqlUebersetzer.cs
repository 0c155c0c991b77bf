// Stand-in for Microsoft SQL Server (SQL Server cannot be had on this machine): rewrites T-SQL into SQLite's dialect.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerErsatz
{
	/// <summary>
	/// Schreibt die T-SQL-Anweisungen, die der Code schickt, in SQLites Dialekt um.
	/// </summary>
	internal static class TsqlUebersetzer
	{
		/// <summary>GETDATE() in der Textform, in der auch DateTime-Parameter gespeichert werden.</summary>
		public const string Jetzt = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";

		private const RegexOptions _Ic = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

		/// <summary>Übersetzt eine T-SQL-Anweisung (DML oder CREATE TABLE).</summary>
		public static string Uebersetze(string tsql, SkriptKatalog katalog)
		{
			var literale = new List<string>();
			var sql = Regex.Replace(OhneKommentare(tsql), @"\bAS\s+'(\w+)'", "AS \"$1\"", _Ic);
			sql = _Schuetze(sql, literale).Trim().TrimEnd(';');

			if (Regex.IsMatch(sql, @"^CREATE\s+TABLE\b", _Ic))
			{
				katalog.LeseTabelle(_Zurueck(sql, literale));
				return _Zurueck(_UebersetzeTabelle(sql), literale);
			}
			foreach (var funktion in katalog.Funktionen.Values)
			{
				sql = _ErsetzeAufruf(sql, @"(?:\[?dbo\]?\.)?\[?" + funktion.Name + @"\]?", argumente =>
				{
					var abfrage = _Schuetze(funktion.Abfrage, literale);
					for (var i = 0; i < funktion.Parameter.Count && i < argumente.Count; i++)
					{
						abfrage = Regex.Replace(abfrage, Regex.Escape(funktion.Parameter[i]) + @"\b", "(" + argumente[i].Replace("$", "$$") + ")", _Ic);
					}
					return "(" + abfrage + ")";
				});
			}
			sql = Regex.Replace(sql, @"\[dbo\]\.|\bdbo\.", "", _Ic);
			sql = Regex.Replace(sql, @"\s*\bWITH\s*\(\s*NOLOCK\s*\)", "", _Ic);
			sql = Regex.Replace(sql, @"^SELECT\s+(.*?)\s+INTO\s+([\w\[\]""]+)\s+FROM\b", "CREATE TABLE $2 AS SELECT $1 FROM", _Ic | RegexOptions.Singleline);
			sql = Regex.Replace(sql, @"^INSERT\s+(?!INTO\b)", "INSERT INTO ", _Ic);
			// Only a numeric TOP right after SELECT or SELECT DISTINCT becomes a LIMIT at the end;
			// SQL Server also accepts TOP with a variable and in UPDATE or DELETE.
			var top = Regex.Match(sql, @"^(SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+)\s*\)?\s*", _Ic);
			if (top.Success)
			{
				sql = top.Groups[1].Value + sql.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;
			}
			// GETDATE becomes local time as text, while SQL Server returns a datetime value.
			sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", Jetzt, _Ic);
			sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", _Ic);
			sql = Regex.Replace(sql, @"\bSUBSTRING\s*\(", "SUBSTR(", _Ic);
			sql = _ErsetzeAufruf(sql, "LEN", a => "LENGTH(RTRIM(" + a[0] + "))");
			// A third CONVERT argument, the style, is ignored; SQL Server uses it to choose date
			// and number formats.
			sql = _ErsetzeAufruf(sql, "CONVERT", a => _Konvertiere(a[0], a[1], katalog));
			// Only a + right next to a string literal becomes ||; between two text columns + stays
			// numeric addition in SQLite, where SQL Server would concatenate.
			sql = Regex.Replace(sql, @"\+(\s*\u0001)", "||$1");
			sql = Regex.Replace(sql, @"(\u0002\s*)\+", "$1||");
			sql = _AliasZuweisungen(sql);
			sql = _SortierungNachUnion(sql);
			sql = Regex.Replace(sql, @"@\w+", m => m.Value.ToLowerInvariant());
			return _Zurueck(sql, literale);
		}

		/// <summary>CREATE TABLE: T-SQL-Typen bleiben stehen (SQLite leitet daraus die Affinität ab, der Leser den .NET-Typ).</summary>
		private static string _UebersetzeTabelle(string sql)
		{
			sql = Regex.Replace(sql, @"\[dbo\]\.|\bdbo\.", "", _Ic);
			var auf = sql.IndexOf('(');
			var zu = SchliessendeKlammer(sql, auf);
			var teile = TeileAufKomma(sql.Substring(auf + 1, zu - auf - 1)).Select(t => t.Trim()).ToList();
			var identitaet = teile.Select(t => Regex.Match(t, @"^\[?(\w+)\]?\s+\w+\s+IDENTITY\b", _Ic)).FirstOrDefault(m => m.Success)?.Groups[1].Value;
			var neu = new List<string>();
			foreach (var teil in teile)
			{
				var t = Regex.Replace(teil, @"\(\s*MAX\s*\)", "", _Ic);
				t = Regex.Replace(t, @"\bDEFAULT\s+\(?\s*GETDATE\s*\(\s*\)\s*\)?", "DEFAULT (" + Jetzt + ")", _Ic);
				var pk = Regex.Match(t, @"^(?:CONSTRAINT\s+\w+\s+)?PRIMARY\s+KEY\s*(?:CLUSTERED\s*)?\(([^)]*)\)", _Ic);
				if (identitaet != null && pk.Success)
				{
					if (pk.Groups[1].Value.Trim().Trim('[', ']').Equals(identitaet, StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}
					t = "UNIQUE (" + pk.Groups[1].Value + ")";
				}
				else if (pk.Success)
				{
					t = "PRIMARY KEY (" + pk.Groups[1].Value + ")";
				}
				t = Regex.Replace(t, @"^(\[?\w+\]?)\s+\w+\s+IDENTITY\s*(\([^)]*\))?(\s+NOT\s+NULL)?", "$1 INTEGER PRIMARY KEY AUTOINCREMENT", _Ic);
				neu.Add(t);
			}
			return sql.Substring(0, auf) + "(\n\t" + string.Join(",\n\t", neu) + "\n)";
		}

		/// <summary>CONVERT(typ, ausdruck): Text aus einer decimal-Spalte mit den Nachkommastellen der Spalte, wie SQL Server.</summary>
		private static string _Konvertiere(string typ, string ausdruck, SkriptKatalog katalog)
		{
			var t = typ.Trim().ToLowerInvariant();
			if (Regex.IsMatch(t, "char|text"))
			{
				var spalte = Regex.Match(ausdruck.Trim(), @"^(?:\w+\.)?(\w+)$");
				if (spalte.Success && katalog.SpaltenTypen.TryGetValue(spalte.Groups[1].Value, out var spaltenTyp)
					&& TypUmwandlung.IstDezimal(spaltenTyp))
				{
					return "printf('%." + TypUmwandlung.Skala(spaltenTyp).ToString(CultureInfo.InvariantCulture) + "f', " + ausdruck + ")";
				}
				return "CAST(" + ausdruck + " AS TEXT)";
			}
			if (Regex.IsMatch(t, "int|bit"))
			{
				return "CAST(" + ausdruck + " AS INTEGER)";
			}
			// Exact types become floating-point REAL, so the precision and scale SQL Server keeps
			// are lost.
			if (Regex.IsMatch(t, "decimal|numeric|money|float|real"))
			{
				return "CAST(" + ausdruck + " AS REAL)";
			}
			return "(" + ausdruck + ")";
		}

		/// <summary>"alias = ausdruck" in der Liste der ersten SELECT wird zu "ausdruck AS alias".</summary>
		private static string _AliasZuweisungen(string sql)
		{
			var select = Regex.Match(sql, @"^SELECT\s+(?:DISTINCT\s+)?", _Ic);
			if (!select.Success)
			{
				return sql;
			}
			var ende = _FindeAufEbeneNull(sql, select.Length, @"\bFROM\b");
			if (ende < 0)
			{
				return sql;
			}
			var liste = TeileAufKomma(sql.Substring(select.Length, ende - select.Length)).Select(teil =>
			{
				var zuweisung = Regex.Match(teil, @"^(\s*)(\w+)\s*=(?!=)\s*(.*?)(\s*)$", RegexOptions.Singleline);
				return zuweisung.Success ? zuweisung.Groups[1].Value + zuweisung.Groups[3].Value + " AS " + zuweisung.Groups[2].Value + zuweisung.Groups[4].Value : teil;
			});
			return sql.Substring(0, select.Length) + string.Join(",", liste) + sql.Substring(ende);
		}

		/// <summary>Nach UNION verlangt SQLite in ORDER BY die Namen der Ergebnisspalten ohne Tabellenpräfix.</summary>
		private static string _SortierungNachUnion(string sql)
		{
			if (_FindeAufEbeneNull(sql, 0, @"\bUNION\b") < 0)
			{
				return sql;
			}
			var sortierung = -1;
			for (var i = _FindeAufEbeneNull(sql, 0, @"\bORDER\s+BY\b"); i >= 0; i = _FindeAufEbeneNull(sql, i + 1, @"\bORDER\s+BY\b"))
			{
				sortierung = i;
			}
			return sortierung < 0 ? sql : sql.Substring(0, sortierung) + Regex.Replace(sql.Substring(sortierung), @"\b\w+\.(\w+)", "$1");
		}

		/// <summary>Ersetzt Aufrufe name(arg, …) mit passender Klammer.</summary>
		private static string _ErsetzeAufruf(string sql, string namensMuster, Func<List<string>, string> ersatz)
		{
			var muster = new Regex(@"(?<![\w.])" + namensMuster + @"\s*\(", _Ic);
			for (var treffer = muster.Match(sql); treffer.Success; treffer = muster.Match(sql, treffer.Index + 1))
			{
				var auf = treffer.Index + treffer.Length - 1;
				var zu = SchliessendeKlammer(sql, auf);
				var neu = ersatz(TeileAufKomma(sql.Substring(auf + 1, zu - auf - 1)));
				sql = sql.Substring(0, treffer.Index) + neu + sql.Substring(zu + 1);
			}
			return sql;
		}

		private static int _FindeAufEbeneNull(string sql, int ab, string muster)
		{
			var regex = new Regex(@"\G" + muster, _Ic);
			var tiefe = 0;
			for (var i = ab; i < sql.Length; i++)
			{
				var z = sql[i];
				if (z == '(') tiefe++;
				else if (z == ')') tiefe--;
				else if (tiefe == 0 && (i == 0 || !char.IsLetterOrDigit(sql[i - 1])) && regex.IsMatch(sql, i))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>Ersetzt Zeichenkettenliterale durch Platzhalter \u0001n\u0002, damit die Muster sie nicht berühren.</summary>
		private static string _Schuetze(string sql, List<string> literale)
		{
			return Regex.Replace(sql, @"N?'(?:[^']|'')*'", m =>
			{
				literale.Add(m.Value.StartsWith("N") ? m.Value.Substring(1) : m.Value);
				return "\u0001" + (literale.Count - 1).ToString(CultureInfo.InvariantCulture) + "\u0002";
			});
		}

		private static string _Zurueck(string sql, List<string> literale)
		{
			return Regex.Replace(sql, "\u0001(\\d+)\u0002", m => literale[int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)]);
		}

		public static string OhneKommentare(string sql)
		{
			return Regex.Replace(sql, @"('(?:[^']|'')*')|--[^\n]*|/\*.*?\*/", m => m.Groups[1].Success ? m.Value : " ", RegexOptions.Singleline);
		}

		public static int SchliessendeKlammer(string s, int auf)
		{
			var tiefe = 0;
			for (var i = auf; i < s.Length; i++)
			{
				if (s[i] == '\'')
				{
					i = s.IndexOf('\'', i + 1);
					if (i < 0) break;
				}
				else if (s[i] == '(') tiefe++;
				else if (s[i] == ')' && --tiefe == 0) return i;
			}
			throw new InvalidOperationException("Klammer ohne Gegenstück: " + s);
		}

		public static List<string> TeileAufKomma(string s) => _Teile(s, ',');

		public static List<string> TeileAnweisungen(string s) => _Teile(s, ';').Select(t => t.Trim()).Where(t => t.Length > 0).ToList();

		private static List<string> _Teile(string s, char trenner)
		{
			var teile = new List<string>();
			var tiefe = 0;
			var aktuell = new StringBuilder();
			var imLiteral = false;
			foreach (var z in s)
			{
				if (z == '\'') imLiteral = !imLiteral;
				if (!imLiteral && z == '(') tiefe++;
				if (!imLiteral && z == ')') tiefe--;
				if (!imLiteral && tiefe == 0 && z == trenner)
				{
					teile.Add(aktuell.ToString());
					aktuell.Clear();
					continue;
				}
				aktuell.Append(z);
			}
			teile.Add(aktuell.ToString());
			return teile;
		}
	}
}
