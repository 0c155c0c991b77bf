using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Ein Parameter, der von keinem Provider abhaengt; er wird beim Ausfuehren in einen Parameter des Providers uebertragen.
	/// </summary>
	public class Abfrageparameter : IDataParameter
	{
		private DbType _DbType;

		public Abfrageparameter(string name, object wert)
		{
			ParameterName = name;
			Value = wert ?? DBNull.Value;
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Current;
		}

		/// <summary>Wahr, wenn der DbType ausdruecklich gesetzt wurde; sonst leitet ihn der Provider aus dem Wert ab.</summary>
		public bool IstDbTypeGesetzt { get; private set; }

		public DbType DbType
		{
			get { return _DbType; }
			set
			{
				_DbType = value;
				IstDbTypeGesetzt = true;
			}
		}

		public ParameterDirection Direction { get; set; }

		public bool IsNullable
		{
			get { return true; }
		}

		public string ParameterName { get; set; }

		public string SourceColumn { get; set; }

		public DataRowVersion SourceVersion { get; set; }

		public object Value { get; set; }
	}
}
