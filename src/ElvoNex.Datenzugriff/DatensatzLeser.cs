/*
 * Reads typed values from data records by column name and converts them with invariant culture.
 * ErmittleWert finds the column index through a per-record Spaltenverzeichnis, then hands the raw
 * value to Wandle. Wandle handles null, DBNull and values already of type T itself, and passes the
 * rest to _Wandle, which parses strings for special targets before falling back to
 * Convert.ChangeType. Conversion failures are rethrown as InvalidCastException naming the column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Liest Werte aus einem Datensatz: Spalten ohne Beachtung der Gross-/Kleinschreibung, fehlende Spalten und NULL
	/// ergeben default(T), Werte werden umgewandelt statt gecastet.
	/// </summary>
	public static class DatensatzLeser
	{
		/// <summary>
		/// Keyed weakly by the record object, so a reader's column directory is reused across rows
		/// without keeping the reader alive.
		/// </summary>
		private static readonly ConditionalWeakTable<IDataRecord, Spaltenverzeichnis> _Verzeichnisse =
			new ConditionalWeakTable<IDataRecord, Spaltenverzeichnis>();

		public static T ErmittleWert<T>(IDataRecord datensatz, string spalte)
		{
			if (datensatz == null || string.IsNullOrEmpty(spalte))
				return default(T);
			var index = _ErmittleIndex(datensatz, spalte);
			if (index < 0)
				return default(T);
			return Wandle<T>(datensatz.GetValue(index), spalte);
		}

		/// <summary>Wandelt einen Wert der Datenbank in T um; null und DBNull ergeben default(T).</summary>
		public static T Wandle<T>(object wert, string spalte = null)
		{
			if (wert == null || wert is DBNull)
				return default(T);
			if (wert is T)
				return (T)wert;
			// For a Nullable target, a blank string gives null here, e.g. int? from "  " is null,
			// while int from "  " becomes 0 in _Wandle.
			var ziel = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			if (ziel != typeof(T) && wert is string && ((string)wert).Trim().Length == 0)
				return default(T);
			try
			{
				return (T)_Wandle(wert, ziel);
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
			{
				// The original exception stays as inner exception; the message adds the value, its
				// type and the column.
				throw new InvalidCastException(
					$"Der Wert '{wert}' ({wert.GetType().Name}) der Spalte {spalte} laesst sich nicht in {typeof(T).Name} umwandeln.", e);
			}
		}

		private static object _Wandle(object wert, Type ziel)
		{
			var kultur = CultureInfo.InvariantCulture;
			if (ziel == typeof(string))
				return Convert.ToString(wert, kultur);
			var text = wert as string;
			if (text != null)
			{
				text = text.Trim();
				// An empty string for a value type yields its default instance, e.g. 0 for int or
				// false for bool.
				if (text.Length == 0)
					return ziel.IsValueType ? Activator.CreateInstance(ziel) : null;
				if (ziel == typeof(bool))
				{
					long zahl;
					// Numeric text maps to bool as nonzero true, e.g. "0" is false and "2" is
					// true; other text such as "True" reaches Convert.ChangeType.
					if (long.TryParse(text, NumberStyles.Integer, kultur, out zahl))
						return zahl != 0;
				}
				if (ziel == typeof(Guid))
					return Guid.Parse(text);
				if (ziel == typeof(DateTimeOffset))
					return DateTimeOffset.Parse(text, kultur);
				if (ziel == typeof(TimeSpan))
					return TimeSpan.Parse(text, kultur);
				if (ziel.IsEnum)
					return Enum.Parse(ziel, text, true);
			}
			// Numeric values become enums via the underlying type, e.g. a long 3 becomes the enum
			// member with value 3.
			if (ziel.IsEnum)
				return Enum.ToObject(ziel, Convert.ChangeType(wert, Enum.GetUnderlyingType(ziel), kultur));
			if (ziel == typeof(DateTimeOffset) && wert is DateTime)
				return new DateTimeOffset((DateTime)wert);
			if (ziel == typeof(DateTime) && wert is DateTimeOffset)
				return ((DateTimeOffset)wert).DateTime;
			if (ziel == typeof(TimeSpan) && wert is DateTime)
				return ((DateTime)wert).TimeOfDay;
			return Convert.ChangeType(wert, ziel, kultur);
		}

		private static int _ErmittleIndex(IDataRecord datensatz, string spalte)
		{
			var verzeichnis = _Verzeichnisse.GetValue(datensatz, d => new Spaltenverzeichnis());
			verzeichnis.Pruefe(datensatz);
			int index;
			return verzeichnis.Indizes.TryGetValue(spalte, out index) ? index : -1;
		}

		/// <summary>Die Spalten eines Readers; wird neu aufgebaut, wenn sich die Spalten geaendert haben (NextResult).</summary>
		private class Spaltenverzeichnis
		{
			public readonly Dictionary<string, int> Indizes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			private string[] _Namen = new string[0];

			public void Pruefe(IDataRecord datensatz)
			{
				var anzahl = datensatz.FieldCount;
				// The directory is kept while the field count and the first and last column names
				// match.
				if (anzahl == _Namen.Length && (anzahl == 0 || (datensatz.GetName(0) == _Namen[0] && datensatz.GetName(anzahl - 1) == _Namen[anzahl - 1])))
					return;
				Indizes.Clear();
				_Namen = new string[anzahl];
				for (var i = 0; i < anzahl; i++)
				{
					_Namen[i] = datensatz.GetName(i);
					// With duplicate column names the first index wins.
					if (!Indizes.ContainsKey(_Namen[i]))
						Indizes.Add(_Namen[i], i);
				}
			}
		}
	}
}
