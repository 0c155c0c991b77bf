// Stand-in for Microsoft SQL Server (SQL Server cannot be had on this machine): value conversions between .NET, T-SQL types and SQLite.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerErsatz
{
	/// <summary>
	/// Wandelt Werte so, wie SQL Server sie liefert bzw. annimmt; SQLite speichert locker.
	/// DateTime wird als sortierbarer Text "yyyy-MM-dd HH:mm:ss.fff" gespeichert, bool als 0/1, decimal als REAL.
	/// </summary>
	internal static class TypUmwandlung
	{
		public const string DatumsFormat = "yyyy-MM-dd HH:mm:ss.fff";

		private static readonly CultureInfo _Inv = CultureInfo.InvariantCulture;

		public static string Basis(string tsqlTyp) => Regex.Match(tsqlTyp ?? "", @"^\w+").Value.ToLowerInvariant();

		public static bool IstDezimal(string tsqlTyp) => Basis(tsqlTyp) == "decimal" || Basis(tsqlTyp) == "numeric" || Basis(tsqlTyp) == "money";

		public static int Skala(string tsqlTyp)
		{
			if (Basis(tsqlTyp) == "money")
			{
				return 4;
			}
			var m = Regex.Match(tsqlTyp, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
			return m.Success ? int.Parse(m.Groups[1].Value, _Inv) : 0;
		}

		/// <summary>Der .NET-Typ, den SqlClient für einen T-SQL-Typ liefert (null: unbekannt).</summary>
		public static Type NetTyp(string tsqlTyp)
		{
			switch (Basis(tsqlTyp))
			{
				case "tinyint": return typeof(byte);
				case "smallint": return typeof(short);
				case "int": return typeof(int);
				case "bigint": return typeof(long);
				case "bit": return typeof(bool);
				case "decimal": case "numeric": case "money": return typeof(decimal);
				case "float": return typeof(double);
				case "real": return typeof(float);
				case "datetime": case "datetime2": case "date": case "smalldatetime": return typeof(DateTime);
				case "char": case "nchar": case "varchar": case "nvarchar": case "text": case "ntext": return typeof(string);
				case "varbinary": case "binary": case "image": return typeof(byte[]);
				default: return null;
			}
		}

		/// <summary>Ein Wert aus SQLite als der .NET-Typ der T-SQL-Spalte.</summary>
		public static object ZuNet(object roh, string tsqlTyp)
		{
			if (roh == null || roh is DBNull)
			{
				return DBNull.Value;
			}
			var ziel = NetTyp(tsqlTyp);
			if (ziel == null)
			{
				// Ausdruck ohne bekannten Typ: ganze Zahlen als int (wie COUNT), Gleitkomma als decimal (wie SUM über decimal)
				if (roh is long l && l >= int.MinValue && l <= int.MaxValue) return (int)l;
				if (roh is double d) return Convert.ToDecimal(d, _Inv);
				return roh;
			}
			if (ziel == typeof(decimal))
			{
				var wert = roh is string s ? decimal.Parse(s, NumberStyles.Float, _Inv) : Convert.ToDecimal(roh, _Inv);
				var skala = Skala(tsqlTyp);
				return decimal.Parse(Math.Round(wert, skala, MidpointRounding.AwayFromZero).ToString("F" + skala, _Inv), _Inv);
			}
			if (ziel == typeof(bool))
			{
				return roh is bool b ? b : roh is string t ? (t == "1" || t.Equals("true", StringComparison.OrdinalIgnoreCase)) : Convert.ToInt64(roh, _Inv) != 0;
			}
			if (ziel == typeof(DateTime))
			{
				return roh is DateTime ? roh : DateTime.Parse(Convert.ToString(roh, _Inv), _Inv, DateTimeStyles.None);
			}
			if (ziel == typeof(string))
			{
				return roh is byte[] bytes ? Encoding.UTF8.GetString(bytes) : Convert.ToString(roh, _Inv);
			}
			if (ziel == typeof(byte[]))
			{
				return roh is string text ? Encoding.UTF8.GetBytes(text) : roh;
			}
			return Convert.ChangeType(roh is string zahl && ziel != typeof(string) ? decimal.Parse(zahl, NumberStyles.Float, _Inv) : roh, ziel, _Inv);
		}

		/// <summary>Ein Parameterwert in der Form, in der SQLite ihn speichert und vergleicht.</summary>
		public static object ZuSqlite(object wert)
		{
			switch (wert)
			{
				case null: return DBNull.Value;
				case DBNull _: return DBNull.Value;
				case DateTime d: return d.ToString(DatumsFormat, _Inv);
				case DateTimeOffset o: return o.DateTime.ToString(DatumsFormat, _Inv);
				case bool b: return b ? 1L : 0L;
				case decimal m: return (double)m;
				case float f: return (double)f;
				case double _: return wert;
				case Enum e: return Convert.ToInt64(e, _Inv);
				case string _: return wert;
				case char c: return c.ToString();
				case byte[] _: return wert;
				case Guid g: return g.ToString();
				case TimeSpan t: return t.ToString();
				default: return wert is IConvertible ? (object)Convert.ToInt64(wert, _Inv) : wert.ToString();
			}
		}

		/// <summary>Ein Prozedurparameter wird, wie bei SQL Server, in den deklarierten Typ gewandelt.</summary>
		public static object ZuParameterTyp(object wert, string tsqlTyp)
		{
			if (wert == null || wert is DBNull || wert is string s && s.Length == 0 && NetTyp(tsqlTyp) != typeof(string))
			{
				return wert is string ? (object)DBNull.Value : wert;
			}
			var ziel = NetTyp(tsqlTyp);
			if (ziel == typeof(bool) && wert is string text)
			{
				return text.Trim() == "1" || text.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
			}
			if (ziel == typeof(decimal) || ziel == typeof(byte) || ziel == typeof(short) || ziel == typeof(int) || ziel == typeof(long) || ziel == typeof(bool))
			{
				if (wert is bool || wert is Enum) wert = Convert.ToInt64(wert, _Inv);
				return ZuNet(wert is string ? decimal.Parse((string)wert, NumberStyles.Float, _Inv) : wert, tsqlTyp);
			}
			if (ziel == typeof(DateTime) && wert is string datum)
			{
				return DateTime.Parse(datum, _Inv);
			}
			return wert;
		}
	}
}
