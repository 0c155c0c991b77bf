/*
 * Turns a tree of filter criteria into SQL text, binding each compared value as a new parameter
 * that is appended to the caller's list. The condition is then placed either at the placeholder or
 * before a closing GROUP BY/HAVING/ORDER BY of the top level. SqlTextHelfer masks strings,
 * comments and bracketed names and records the parenthesis depth of each character, so keywords
 * inside literals or subqueries are ignored. A Kontext object is shared across the recursion so
 * that parameter names stay unique within one call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Abfragen
{
	/// <summary>
	/// Setzt eine Liste von Filterkriterien als WHERE-Bedingung in eine SQL-Anweisung ein:
	/// an die Stelle von &lt;&lt;PlatzhalterWhere&gt;&gt;, sonst angehaengt (vor ein abschliessendes GROUP BY/HAVING/ORDER BY).
	/// Steht davor schon ein WHERE, wird mit AND angeschlossen.
	/// </summary>
	public static class FilterSqlErsteller
	{
		public const string PlatzhalterWhere = "<<PlatzhalterWhere>>";

		/// <summary>
		/// Accepts an optionally qualified column such as "t.[kjpt_key_fili]" and captures only the
		/// last part as name; expressions such as "ISNULL(a, 0)" do not match.
		/// </summary>
		private static readonly Regex _Bezeichner = new Regex(@"^\s*(?:\[?[A-Za-z_][A-Za-z0-9_]*\]?\s*\.\s*)*\[?(?<name>[A-Za-z_][A-Za-z0-9_]*)\]?\s*$");

		/// <summary>
		/// Die Anweisung mit der Bedingung der Filterkriterien; die Parameter der Bedingung werden an parameter angehaengt.
		/// Ohne Kriterien wird nur der Platzhalter entfernt.
		/// </summary>
		public static string ErgaenzeFilter(string sql, IList<Filterkriterium> filterkriterien,
			Func<string, object, IDataParameter> erzeugeParameter, IList<IDataParameter> parameter)
		{
			if (sql == null)
				throw new ArgumentNullException(nameof(sql), "Keine SQL-Anweisung definiert.");
			bool oderAufObersterEbene;
			// The condition is built before the placement is decided, so its parameters are added
			// to the list even when a placeholder is present.
			var bedingung = ErstelleBedingung(filterkriterien, erzeugeParameter, parameter, out oderAufObersterEbene);

			var platzhalter = sql.IndexOf(PlatzhalterWhere, StringComparison.OrdinalIgnoreCase);
			if (platzhalter >= 0)
			{
				var klausel = string.Empty;
				// Without a condition, the placeholder becomes an empty string.
				if (bedingung.Length > 0)
					klausel = _ErstelleKlausel(sql, platzhalter, bedingung, oderAufObersterEbene);
				// EntfernePlatzhalter also removes every other unfilled <<...>> placeholder in the
				// statement.
				return SqlTextHelfer.EntfernePlatzhalter(sql.Substring(0, platzhalter) + klausel + sql.Substring(platzhalter + PlatzhalterWhere.Length));
			}

			sql = SqlTextHelfer.EntfernePlatzhalter(sql);
			if (bedingung.Length == 0)
				return sql;
			var einfuegestelle = _ErmittleEinfuegestelle(sql);
			// For example, "SELECT * FROM t ORDER BY a" with "x = @X" becomes "SELECT * FROM t", a
			// line with "WHERE x = @X", then a line with "ORDER BY a".
			return sql.Substring(0, einfuegestelle).TrimEnd() + "\r\n " + _ErstelleKlausel(sql, einfuegestelle, bedingung, oderAufObersterEbene)
				+ "\r\n " + sql.Substring(einfuegestelle);
		}

		/// <summary>
		/// Die Bedingung einer Liste von Filterkriterien (ohne WHERE); leer, wenn es keine Kriterien gibt.
		/// </summary>
		public static string ErstelleBedingung(IList<Filterkriterium> filterkriterien,
			Func<string, object, IDataParameter> erzeugeParameter, IList<IDataParameter> parameter, out bool oderAufObersterEbene)
		{
			// Names already in the list are seeded here, so new parameters never reuse one of
			// them.
			var namen = new HashSet<string>(parameter.Select(p => p.ParameterName), StringComparer.OrdinalIgnoreCase);
			var kontext = new Kontext { ErzeugeParameter = erzeugeParameter, Parameter = parameter, Namen = namen };
			return _ErstelleBedingung(filterkriterien, kontext, out oderAufObersterEbene);
		}

		private static string _ErstelleKlausel(string sql, int stelle, string bedingung, bool oderAufObersterEbene)
		{
			if (!_HatWhereVor(sql, stelle))
				return "WHERE " + bedingung;
			// A top-level OR is wrapped in parentheses so the existing WHERE stays a required
			// condition. "WHERE a = 1 AND b = 2 OR c = 3" would instead let c = 3 alone match.
			return oderAufObersterEbene ? "AND (" + bedingung + ")" : "AND " + bedingung;
		}

		/// <summary>Steht vor stelle in derselben Klammerebene ein WHERE?</summary>
		private static bool _HatWhereVor(string sql, int stelle)
		{
			int[] tiefe;
			var maske = SqlTextHelfer.Maskiere(sql, out tiefe);
			// stelle may equal sql.Length; the depth array has one extra entry for that position.
			var ebene = tiefe[stelle];
			var beginn = 0;
			if (ebene > 0)
			{
				// die oeffnende Klammer der Ebene suchen
				for (var i = stelle - 1; i >= 0; i--)
				{
					// The nearest '(' one level up opens the current subquery. The WHERE search
					// starts just after it, so a WHERE of an outer query does not count.
					if (maske[i] == '(' && tiefe[i] == ebene - 1)
					{
						beginn = i + 1;
						break;
					}
				}
			}
			return SqlTextHelfer.SucheSchluesselwort(maske, tiefe, "WHERE", ebene, beginn, stelle).Count > 0;
		}

		/// <summary>Vor einem GROUP BY/HAVING/ORDER BY der obersten Ebene hinter dem letzten FROM, sonst am Ende.</summary>
		private static int _ErmittleEinfuegestelle(string sql)
		{
			int[] tiefe;
			var maske = SqlTextHelfer.Maskiere(sql, out tiefe);
			// The last top-level FROM is used, so GROUP BY or ORDER BY inside subqueries, or
			// belonging to an earlier part of the statement, is skipped.
			var from = SqlTextHelfer.SucheSchluesselwort(maske, tiefe, "FROM", 0, 0, sql.Length).LastOrDefault();
			var ab = from == null ? 0 : from.Index;
			var klausel = SqlTextHelfer.SucheSchluesselwort(maske, tiefe, @"(GROUP\s+BY|HAVING|ORDER\s+BY)", 0, ab, sql.Length).FirstOrDefault();
			if (klausel != null)
				return klausel.Index;
			var ende = sql.Length;
			// Trailing whitespace and semicolons are stepped over, so with no closing clause
			// "SELECT a FROM t;" receives its condition before the ";".
			while (ende > 0 && (char.IsWhiteSpace(sql[ende - 1]) || sql[ende - 1] == ';'))
				ende--;
			return ende;
		}

		private static string _ErstelleBedingung(IEnumerable<Filterkriterium> filterkriterien, Kontext kontext, out bool oderAufObersterEbene)
		{
			// The flag reports only connectors at this level; nested lists are already enclosed in
			// parentheses.
			oderAufObersterEbene = false;
			var bedingung = new StringBuilder();
			if (filterkriterien == null)
				return string.Empty;
			foreach (var kriterium in filterkriterien)
			{
				if (kriterium == null)
					continue;
				string teil;
				if (kriterium.FilterListe != null)
				{
					bool unterOder;
					teil = _ErstelleBedingung(kriterium.FilterListe, kontext, out unterOder);
					// A sublist with no usable criteria is dropped along with its connector, so no
					// "()" is ever emitted.
					if (teil.Length == 0)
						continue;
					teil = "(" + teil + ")";
				}
				else
				{
					teil = _ErstelleVergleich(kriterium, kontext);
				}
				if (bedingung.Length > 0)
				{
					// A criterion's Filtertyp decides the connector placed before it, so the first
					// criterion's type is ignored. [A, B(Oder), C] gives "A OR B AND C".
					var oder = kriterium.Filtertyp == Filtertyp.Oder;
					oderAufObersterEbene |= oder;
					bedingung.Append(oder ? " OR " : " AND ");
				}
				bedingung.Append(teil);
			}
			return bedingung.ToString();
		}

		private static string _ErstelleVergleich(Filterkriterium kriterium, Kontext kontext)
		{
			var feld = kriterium.Tabellenfeld;
			if (string.IsNullOrWhiteSpace(feld))
				throw new ArgumentException("Filterkriterium ohne Tabellenfeld.");
			switch (kriterium.Operator)
			{
				case Operator.Gleich:
					// Null and DBNull become IS NULL without binding a parameter.
					if (kriterium.Wert == null || kriterium.Wert is DBNull)
						return feld + " IS NULL";
					if (kriterium.Wert is string && ((string)kriterium.Wert).Length == 0)
						// "noch nicht gefuellt": leer oder NULL
						return "(" + feld + " = " + kontext.Binde(feld, kriterium.Wert) + " OR " + feld + " IS NULL)";
					return feld + " = " + kontext.Binde(feld, kriterium.Wert);
				case Operator.GroesserGleich:
					return feld + " >= " + kontext.Binde(feld, kriterium.Wert);
				case Operator.KleinerGleich:
					return feld + " <= " + kontext.Binde(feld, kriterium.Wert);
				case Operator.KleinerAls:
					return feld + " < " + kontext.Binde(feld, kriterium.Wert);
				case Operator.IstNichtNull:
					return feld + " IS NOT NULL";
				case Operator.SelectIn:
					var werte = _ErmittleListe(kriterium.Wert);
					// An empty list yields a condition that matches nothing, because "IN ()" is
					// not valid SQL.
					if (werte.Count == 0)
						return "1 = 0";
					// Each element gets its own parameter, for example @KjptKeyFili and
					// @KjptKeyFili2.
					return feld + " IN (" + string.Join(", ", werte.Select(w => kontext.Binde(feld, w))) + ")";
				default:
					throw new NotSupportedException("Operator " + kriterium.Operator + " wird nicht unterstuetzt.");
			}
		}

		/// <summary>Die Elemente einer durch Komma getrennten Liste oder einer Aufzaehlung.</summary>
		private static IList<object> _ErmittleListe(object wert)
		{
			if (wert == null)
				return new List<object>();
			var text = wert as string;
			if (text != null)
				return text.Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).Cast<object>().ToList();
			var aufzaehlung = wert as IEnumerable;
			if (aufzaehlung != null)
				return aufzaehlung.Cast<object>().Where(w => w != null).ToList();
			return new List<object> { wert };
		}

		/// <summary>"kjpt_key_fili" -> "KjptKeyFili"</summary>
		public static string PascalCase(string spalte)
		{
			// Empty parts between underscores are dropped, and only the first letter of each part
			// is raised: "KJPT_key" becomes "KJPTKey".
			return string.Concat(spalte.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(teil => char.ToUpperInvariant(teil[0]) + teil.Substring(1)));
		}

		private class Kontext
		{
			public Func<string, object, IDataParameter> ErzeugeParameter;
			public IList<IDataParameter> Parameter;
			public HashSet<string> Namen;
			private int _Nummer;

			/// <summary>Bindet den Wert an einen neuen Parameter "@" + PascalCase(Spalte) (bei Wiederholung mit Nummer) und gibt dessen Namen zurueck.</summary>
			public string Binde(string feld, object wert)
			{
				var name = _ErmittleName(feld);
				Namen.Add(name);
				// Parameters are appended in the order of binding, which is the order in which
				// they appear in the condition.
				Parameter.Add(ErzeugeParameter(name, wert));
				return name;
			}

			private string _ErmittleName(string feld)
			{
				var treffer = _Bezeichner.Match(feld);
				var basis = treffer.Success ? PascalCase(treffer.Groups["name"].Value) : string.Empty;
				// If the field is not a plain identifier, it gets @Filter1, @Filter2, and so on,
				// skipping any name already taken.
				if (basis.Length == 0)
				{
					string name;
					do
					{
						name = "@Filter" + (++_Nummer);
					}
					while (Namen.Contains(name));
					return name;
				}
				basis = "@" + basis;
				if (!Namen.Contains(basis))
					return basis;
				// Repeated names get a suffix starting at 2, because the bare name counts as the
				// first.
				var zaehler = 2;
				while (Namen.Contains(basis + zaehler))
					zaehler++;
				return basis + zaehler;
			}
		}
	}
}
