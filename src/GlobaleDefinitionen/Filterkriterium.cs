using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Verknuepfung eines Filterkriteriums mit dem vorigen Kriterium derselben Liste.
	/// </summary>
	public enum Filtertyp
	{
		/// <summary>Keine besondere Verknuepfung: wie Und.</summary>
		Keiner,
		Und,
		Oder
	}

	public enum Operator
	{
		Gleich,
		GroesserGleich,
		KleinerGleich,
		KleinerAls,
		IstNichtNull,
		/// <summary>Wert ist eine durch Komma getrennte Liste.</summary>
		SelectIn
	}

	/// <summary>
	/// Ein Filterkriterium. Das Feld wird beim Erzeugen zum Spaltennamen aufgeloest, damit es eine Dienstgrenze passieren kann.
	/// </summary>
	public class Filterkriterium
	{
		public Filtertyp Filtertyp { get; set; }

		public Operator Operator { get; set; }

		/// <summary>Spaltenname oder SQL-Ausdruck.</summary>
		public string Tabellenfeld { get; set; }

		public object Wert { get; set; }

		/// <summary>Unterliste, die in Klammern gesetzt wird.</summary>
		public IList<Filterkriterium> FilterListe { get; set; }

		public static Filterkriterium FilterkriteriumFuer(Filtertyp filtertyp, Operator op, string tabellenfeld, object wert)
		{
			return new Filterkriterium { Filtertyp = filtertyp, Operator = op, Tabellenfeld = tabellenfeld, Wert = wert };
		}

		public static Filterkriterium FilterkriteriumFuer(Operator op, string tabellenfeld, object wert)
		{
			return FilterkriteriumFuer(Filtertyp.Und, op, tabellenfeld, wert);
		}

		public static Filterkriterium FilterkriteriumFuer<T>(Filtertyp filtertyp, Operator op, Expression<Func<T, object>> feld, object wert)
		{
			return FilterkriteriumFuer(filtertyp, op, ErmittleFeldname(feld), wert);
		}

		public static Filterkriterium FilterkriteriumFuer<T>(Operator op, Expression<Func<T, object>> feld, object wert)
		{
			return FilterkriteriumFuer(Filtertyp.Und, op, ErmittleFeldname(feld), wert);
		}

		public static List<Filterkriterium> FilterkriterienFuer(Filtertyp filtertyp, Operator op, string tabellenfeld, object wert)
		{
			return new List<Filterkriterium> { FilterkriteriumFuer(filtertyp, op, tabellenfeld, wert) };
		}

		public static List<Filterkriterium> FilterkriterienFuer<T>(Filtertyp filtertyp, Operator op, Expression<Func<T, object>> feld, object wert)
		{
			return FilterkriterienFuer(filtertyp, op, ErmittleFeldname(feld), wert);
		}

		private static string ErmittleFeldname<T>(Expression<Func<T, object>> feld)
		{
			var ausdruck = feld.Body;
			if (ausdruck is UnaryExpression umwandlung)
				ausdruck = umwandlung.Operand;
			if (ausdruck is MemberExpression mitglied)
				return mitglied.Member.Name;
			throw new ArgumentException("Kein Feld: " + feld, nameof(feld));
		}
	}
}
