/*
 * Builds a MAX + 1 query for the table name and the tenant, runs it through the query executor and
 * converts the single value to int. Without an injected executor, it uses an AbfragenAusfuehrer
 * bound to the process's default connection.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Backend.Basis
{
	/// <summary>
	/// Vergibt den naechsten Schluessel einer Tabelle als MAX(&lt;tabelle&gt;_key_&lt;tabelle&gt;) + 1 des Mandanten.
	/// </summary>
	public class SchluesselGenerator : ISchluesselGeneratorBasis
	{
		private static readonly Regex _Tabellenname = new Regex(@"^[A-Za-z][A-Za-z0-9_]*$");
		private readonly IAbfragenAusfuehrer _Abfrage;

		public SchluesselGenerator()
			: this(new AbfragenAusfuehrer())
		{
		}

		public SchluesselGenerator(IAbfragenAusfuehrer abfrage)
		{
			_Abfrage = abfrage;
		}

		public int HoleSchluesselFuer(ServerParameter parameter, string tabelle)
		{
			// The table name is spliced into the SQL text because an identifier cannot be bound as
			// a parameter, so only a letter followed by letters, digits or underscores is
			// accepted.
			if (tabelle == null || !_Tabellenname.IsMatch(tabelle))
				throw new ArgumentException("Ungueltiger Tabellenname: " + tabelle, nameof(tabelle));
			// For tabelle "kjpt", the query reads MAX(kjpt_key_kjpt) of dbo.kjpt. ISNULL turns an
			// empty table into 0 + 1 = 1.
			var sql = $"SELECT ISNULL(MAX({tabelle}_key_{tabelle}), 0) + 1 AS schluessel FROM dbo.{tabelle} WHERE {tabelle}_mandant = @Mandant";
			// A null parameter object queries tenant 0.
			var mandant = _Abfrage.ErzeugeParameter("@Mandant", parameter == null ? (byte)0 : parameter.Mandant);
			using (var reader = _Abfrage.ErstelleReader(parameter, sql, new[] { mandant }))
			{
				if (!reader.Read())
					return 1;
				return DatensatzLeser.Wandle<int>(reader.GetValue(0), "schluessel");
			}
		}
	}
}
