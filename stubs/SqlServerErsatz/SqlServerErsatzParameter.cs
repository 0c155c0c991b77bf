// Stand-in for Microsoft SQL Server (SQL Server cannot be had on this machine): command parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace SqlServerErsatz
{
	public sealed class SqlServerErsatzParameter : DbParameter
	{
		public SqlServerErsatzParameter()
		{
		}

		public SqlServerErsatzParameter(string name, object wert)
		{
			ParameterName = name;
			Value = wert;
		}

		public override DbType DbType { get; set; } = DbType.Object;
		/// <summary>
		/// Direction is stored but never read, so output and return-value parameters are not filled
		/// after execution as SqlCommand fills them.
		/// </summary>
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; } = true;
		public override string ParameterName { get; set; } = "";
		public override int Size { get; set; }
		public override string SourceColumn { get; set; } = "";
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }

		public override void ResetDbType() => DbType = DbType.Object;

		/// <summary>Der Name so, wie der Übersetzer ihn in den Text schreibt: mit @, klein (T-SQL unterscheidet die Schreibweise nicht).</summary>
		internal string Schluessel => (ParameterName.StartsWith("@") ? ParameterName : "@" + ParameterName).ToLowerInvariant();
	}

	public sealed class SqlServerErsatzParameterListe : DbParameterCollection
	{
		private readonly List<SqlServerErsatzParameter> _Liste = new List<SqlServerErsatzParameter>();

		internal IEnumerable<SqlServerErsatzParameter> Alle => _Liste;

		public override int Count => _Liste.Count;
		public override object SyncRoot => ((ICollection)_Liste).SyncRoot;

		public override int Add(object value)
		{
			_Liste.Add(_Als(value));
			return _Liste.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (var wert in values)
			{
				Add(wert);
			}
		}

		public override void Clear() => _Liste.Clear();
		public override bool Contains(object value) => _Liste.Contains(value as SqlServerErsatzParameter);
		public override bool Contains(string value) => IndexOf(value) >= 0;
		public override void CopyTo(Array array, int index) => ((ICollection)_Liste).CopyTo(array, index);
		public override IEnumerator GetEnumerator() => _Liste.GetEnumerator();
		public override int IndexOf(object value) => _Liste.IndexOf(value as SqlServerErsatzParameter);

		public override int IndexOf(string parameterName)
		{
			var gesucht = new SqlServerErsatzParameter { ParameterName = parameterName ?? "" }.Schluessel;
			return _Liste.FindIndex(p => p.Schluessel == gesucht);
		}

		public override void Insert(int index, object value) => _Liste.Insert(index, _Als(value));
		public override void Remove(object value) => _Liste.Remove(value as SqlServerErsatzParameter);
		public override void RemoveAt(int index) => _Liste.RemoveAt(index);
		public override void RemoveAt(string parameterName) => _Liste.RemoveAt(IndexOf(parameterName));
		protected override DbParameter GetParameter(int index) => _Liste[index];
		protected override DbParameter GetParameter(string parameterName) => _Liste[IndexOf(parameterName)];
		protected override void SetParameter(int index, DbParameter value) => _Liste[index] = _Als(value);
		protected override void SetParameter(string parameterName, DbParameter value) => _Liste[IndexOf(parameterName)] = _Als(value);

		/// <summary>Auch fremde IDataParameter (z. B. aus einer anderen Fabrik erzeugt) werden angenommen.</summary>
		private static SqlServerErsatzParameter _Als(object value)
		{
			// SqlParameterCollection rejects anything but a SqlParameter with
			// InvalidCastException; here a foreign parameter is copied by name and value, so later
			// changes to it do not reach the command.
			if (value is SqlServerErsatzParameter eigener)
			{
				return eigener;
			}
			if (value is IDataParameter fremder)
			{
				return new SqlServerErsatzParameter(fremder.ParameterName, fremder.Value);
			}
			throw new ArgumentException("Kein IDataParameter: " + value);
		}
	}
}
