using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ElvoNex.Datenzugriff.Abfragen
{
	/// <summary>
	/// Untersucht SQL-Text: Zeichenketten, Kommentare und Klammertiefe werden beachtet.
	/// </summary>
	public static class SqlTextHelfer
	{
		private static readonly Regex _Parameter = new Regex(@"(?<![@\w])@[A-Za-z_][A-Za-z0-9_]*");
		private static readonly Regex _Platzhalter = new Regex(@"<<\w+>>");
		private static readonly Regex _ErstesWort = new Regex(@"[A-Za-z]+");

		/// <summary>
		/// Der Text, in dem Zeichenketten, Kommentare und Namen in [] durch Leerzeichen ersetzt sind, und die Klammertiefe jedes Zeichens.
		/// </summary>
		public static string Maskiere(string sql, out int[] tiefe)
		{
			var maske = new StringBuilder(sql.Length);
			tiefe = new int[sql.Length + 1];
			var aktuelleTiefe = 0;
			var i = 0;
			while (i < sql.Length)
			{
				var zeichen = sql[i];
				var ende = -1;
				if (zeichen == '\'')
					ende = _EndeVon(sql, i + 1, "'", true);
				else if (zeichen == '[')
					ende = _EndeVon(sql, i + 1, "]", true);
				else if (zeichen == '"')
					ende = _EndeVon(sql, i + 1, "\"", true);
				else if (zeichen == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
					ende = _EndeVon(sql, i + 2, "\n", false);
				else if (zeichen == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
					ende = _EndeVon(sql, i + 2, "*/", false);
				if (ende >= 0)
				{
					for (; i < ende; i++)
					{
						maske.Append(sql[i] == '\n' ? '\n' : ' ');
						tiefe[i] = aktuelleTiefe;
					}
					continue;
				}
				if (zeichen == ')')
					aktuelleTiefe = Math.Max(0, aktuelleTiefe - 1);
				tiefe[i] = aktuelleTiefe;
				if (zeichen == '(')
					aktuelleTiefe++;
				maske.Append(zeichen);
				i++;
			}
			tiefe[sql.Length] = aktuelleTiefe;
			return maske.ToString();
		}

		/// <summary>Die Stelle hinter dem Ende eines Abschnitts, der bei start beginnt.</summary>
		private static int _EndeVon(string sql, int start, string endezeichen, bool verdoppeltIstZeichen)
		{
			var position = start;
			while (true)
			{
				var gefunden = sql.IndexOf(endezeichen, position, StringComparison.Ordinal);
				if (gefunden < 0)
					return sql.Length;
				var dahinter = gefunden + endezeichen.Length;
				if (verdoppeltIstZeichen && sql.Length >= dahinter + endezeichen.Length
					&& string.CompareOrdinal(sql, dahinter, endezeichen, 0, endezeichen.Length) == 0)
				{
					position = dahinter + endezeichen.Length;
					continue;
				}
				return dahinter;
			}
		}

		/// <summary>Die Fundstellen eines Schluesselworts (Regex) in der Klammertiefe tiefe zwischen von und bis.</summary>
		public static IList<Match> SucheSchluesselwort(string maske, int[] tiefe, string muster, int gesuchteTiefe, int von, int bis)
		{
			return new Regex(@"\b" + muster + @"\b", RegexOptions.IgnoreCase)
				.Matches(maske.Substring(0, bis))
				.Cast<Match>()
				.Where(m => m.Index >= von && tiefe[m.Index] == gesuchteTiefe)
				.ToList();
		}

		/// <summary>Wahr, wenn der Text den Parameter name (z.B. "@Mandant") ausserhalb von Zeichenketten nennt.</summary>
		public static bool EnthaeltParameter(string sql, string name)
		{
			if (string.IsNullOrEmpty(sql))
				return false;
			int[] tiefe;
			var maske = Maskiere(sql, out tiefe);
			return _Parameter.Matches(maske).Cast<Match>().Any(m => string.Equals(m.Value, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>Entfernt nicht gefuellte Platzhalter (&lt;&lt;...&gt;&gt;).</summary>
		public static string EntfernePlatzhalter(string sql)
		{
			return sql == null ? null : _Platzhalter.Replace(sql, string.Empty);
		}

		/// <summary>Das erste Schluesselwort der Anweisung in Grossbuchstaben (SELECT, UPDATE, ...).</summary>
		public static string ErstesSchluesselwort(string sql)
		{
			if (string.IsNullOrEmpty(sql))
				return string.Empty;
			int[] tiefe;
			var treffer = _ErstesWort.Match(Maskiere(sql, out tiefe));
			return treffer.Success ? treffer.Value.ToUpperInvariant() : string.Empty;
		}

		/// <summary>
		/// Ersetzt die benannten Parameter (@Name) durch Positionsparameter (?) und liefert die Parameter in der Reihenfolge ihres Auftretens.
		/// Namen ohne passenden Parameter (lokale Variablen) bleiben stehen.
		/// </summary>
		public static string ErsetzeBenannteParameter(string sql, IList<IDataParameter> parameter, out List<IDataParameter> positionsparameter)
		{
			var nachName = new Dictionary<string, IDataParameter>(StringComparer.OrdinalIgnoreCase);
			foreach (var p in parameter)
			{
				var name = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
				if (!nachName.ContainsKey(name))
					nachName.Add(name, p);
			}
			positionsparameter = new List<IDataParameter>();
			int[] tiefe;
			var maske = Maskiere(sql, out tiefe);
			var ergebnis = new StringBuilder();
			var letzte = 0;
			foreach (Match treffer in _Parameter.Matches(maske))
			{
				IDataParameter p;
				if (!nachName.TryGetValue(treffer.Value, out p))
					continue;
				ergebnis.Append(sql, letzte, treffer.Index - letzte).Append('?');
				letzte = treffer.Index + treffer.Length;
				positionsparameter.Add(p);
			}
			ergebnis.Append(sql, letzte, sql.Length - letzte);
			return ergebnis.ToString();
		}
	}
}
