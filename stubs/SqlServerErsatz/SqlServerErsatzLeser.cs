// Stand-in for Microsoft SQL Server (SQL Server cannot be had on this machine): data reader returning values as SQL Server types.
using System;
using System.Collections;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerErsatz
{
	/// <summary>
	/// Leser: liefert die Werte mit den .NET-Typen der deklarierten T-SQL-Spalten (tinyint als byte, decimal mit
	/// der Skala der Spalte, datetime als DateTime, bit als bool …). Für Ausdrücke ohne deklarierten Typ gilt der Typ
	/// der gleichnamigen Spalte aus den Skripten.
	/// </summary>
	public sealed class SqlServerErsatzLeser : DbDataReader
	{
		private readonly SqliteDataReader _Sqlite;
		private readonly SkriptKatalog _Katalog;
		private readonly Action _BeimSchliessen;
		private readonly string[] _Typen;
		private bool _Geschlossen;

		internal SqlServerErsatzLeser(SqliteDataReader sqlite, SkriptKatalog katalog, Action beimSchliessen)
		{
			_Sqlite = sqlite;
			_Katalog = katalog;
			_BeimSchliessen = beimSchliessen;
			_Typen = new string[sqlite.FieldCount];
			for (var i = 0; i < _Typen.Length; i++)
			{
				var deklariert = (sqlite.GetDataTypeName(i) ?? "").ToLowerInvariant();
				// CREATE TABLE … AS SELECT und IDENTITY-Spalten tragen nur SQLites Affinitätsnamen
				if (Regex.IsMatch(deklariert, "^(|int|integer|num|numeric|real|text|blob)$"))
				{
					_Katalog.SpaltenTypen.TryGetValue(sqlite.GetName(i), out deklariert);
				}
				_Typen[i] = deklariert;
			}
		}

		public override int FieldCount => _Sqlite.FieldCount;
		public override bool HasRows => _Sqlite.HasRows;
		public override bool IsClosed => _Geschlossen;
		public override int RecordsAffected => _Sqlite.RecordsAffected;
		public override int Depth => 0;
		public override object this[int ordinal] => GetValue(ordinal);
		public override object this[string name] => GetValue(GetOrdinal(name));

		public override bool Read() => _Sqlite.Read();
		/// <summary>
		/// Always false, as only one result set exists; SqlDataReader moves on to the next result
		/// set of a batch.
		/// </summary>
		public override bool NextResult() => false;

		public override void Close()
		{
			if (!_Geschlossen)
			{
				_Geschlossen = true;
				_Sqlite.Close();
				_BeimSchliessen();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Close();
			base.Dispose(disposing);
		}

		public override string GetName(int ordinal) => _Sqlite.GetName(ordinal);

		public override int GetOrdinal(string name)
		{
			for (var i = 0; i < FieldCount; i++)
			{
				if (GetName(i) == name) return i;
			}
			for (var i = 0; i < FieldCount; i++)
			{
				if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
			}
			throw new IndexOutOfRangeException(name);
		}

		public override string GetDataTypeName(int ordinal) => _Typen[ordinal] != null ? TypUmwandlung.Basis(_Typen[ordinal]) : _Sqlite.GetDataTypeName(ordinal);

		public override Type GetFieldType(int ordinal) => TypUmwandlung.NetTyp(_Typen[ordinal]) ?? _Sqlite.GetFieldType(ordinal);

		public override object GetValue(int ordinal) => TypUmwandlung.ZuNet(_Sqlite.IsDBNull(ordinal) ? DBNull.Value : _Sqlite.GetValue(ordinal), _Typen[ordinal]);

		public override int GetValues(object[] values)
		{
			var anzahl = Math.Min(values.Length, FieldCount);
			for (var i = 0; i < anzahl; i++) values[i] = GetValue(i);
			return anzahl;
		}

		public override bool IsDBNull(int ordinal) => _Sqlite.IsDBNull(ordinal);
		/// <summary>
		/// Typed getters convert with Convert, so GetInt32 on decimal 2.6 gives 3; SqlDataReader
		/// throws InvalidCastException unless the column already has that type.
		/// </summary>
		public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture);
		/// <summary>
		/// SqlDataReader throws NotSupportedException for GetChar; here the first character of the
		/// string is returned.
		/// </summary>
		public override char GetChar(int ordinal) => GetString(ordinal)[0];
		public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override Guid GetGuid(int ordinal) => new Guid(GetString(ordinal));
		public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);
		/// <summary>
		/// A NULL column yields an empty string, as Convert.ToString(DBNull.Value) does;
		/// SqlDataReader throws SqlNullValueException.
		/// </summary>
		public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override IEnumerator GetEnumerator() => new DbEnumerator(this);

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			var daten = (byte[])GetValue(ordinal);
			if (buffer == null) return daten.Length;
			var anzahl = (int)Math.Min(length, daten.Length - dataOffset);
			Array.Copy(daten, dataOffset, buffer, bufferOffset, anzahl);
			return anzahl;
		}

		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			var text = GetString(ordinal);
			if (buffer == null) return text.Length;
			var anzahl = (int)Math.Min(length, text.Length - dataOffset);
			text.CopyTo((int)dataOffset, buffer, bufferOffset, anzahl);
			return anzahl;
		}
	}
}
