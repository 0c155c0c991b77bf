using System;
using System.Collections.Generic;
using System.Data;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.Abfragen;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	public class DatenzugriffTests
	{
		[Fact]
		public void Filterkriterien_werden_vor_ORDER_BY_mit_AND_angehaengt_und_benannt()
		{
			var unterliste = new List<Filterkriterium>
			{
				Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.GroesserGleich, "kjkz_key_kast", 5),
				new Filterkriterium
				{
					Filtertyp = Filtertyp.Oder,
					FilterListe = new List<Filterkriterium>
					{
						Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.GroesserGleich, "kjkz_key_kast", 4),
						Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "kjkz_pruefsumme", null)
					}
				}
			};
			var filter = new List<Filterkriterium>
			{
				Filterkriterium.FilterkriteriumFuer(Filtertyp.Keiner, Operator.Gleich, "kjkz_mandant", (byte)1),
				Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.SelectIn, "kjkz_kasse", "1, 2"),
				new Filterkriterium { Filtertyp = Filtertyp.Und, FilterListe = unterliste }
			};
			var parameter = new List<IDataParameter>();

			var sql = FilterSqlErsteller.ErgaenzeFilter("SELECT * FROM dbo.kjkz WHERE kjkz_typ = (SELECT 1) ORDER BY kjkz_lfdnr", filter,
				(name, wert) => new Abfrageparameter(name, wert), parameter);

			Assert.Equal("SELECT * FROM dbo.kjkz WHERE kjkz_typ = (SELECT 1)\r\n AND kjkz_mandant = @KjkzMandant AND kjkz_kasse IN (@KjkzKasse, @KjkzKasse2)"
				+ " AND (kjkz_key_kast >= @KjkzKeyKast OR (kjkz_key_kast >= @KjkzKeyKast2 AND kjkz_pruefsumme IS NULL))\r\n ORDER BY kjkz_lfdnr", sql);
			Assert.Equal(new object[] { (byte)1, "1", "2", 5, 4 }, parameter.ConvertAll(p => p.Value));
			Assert.Equal("SELECT * FROM dbo.kajs \r\n WHERE kajs_kasse = @KajsKasse ORDER BY x",
				FilterSqlErsteller.ErgaenzeFilter("SELECT * FROM dbo.kajs \r\n <<PlatzhalterWhere>> ORDER BY x",
					Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "kajs_kasse", 3), (n, w) => new Abfrageparameter(n, w), new List<IDataParameter>()));
		}

		[Fact]
		public void ErmittleWert_sucht_Spalten_ohne_Gross_Kleinschreibung_und_wandelt_um()
		{
			var tabelle = new DataTable();
			tabelle.Columns.Add("Kajs_Mandant", typeof(byte));
			tabelle.Columns.Add("kajs_abweichung", typeof(long));
			tabelle.Columns.Add("kajs_zahlungen", typeof(double));
			tabelle.Columns.Add("kajs_name", typeof(string));
			tabelle.Rows.Add((byte)7, 1L, 12.5, DBNull.Value);
			using (var reader = tabelle.CreateDataReader())
			{
				Assert.True(reader.Read());
				Assert.Equal(7, DatensatzLeser.ErmittleWert<int>(reader, "kajs_mandant"));
				Assert.True(DatensatzLeser.ErmittleWert<bool>(reader, "kajs_abweichung"));
				Assert.Equal(12.5m, DatensatzLeser.ErmittleWert<decimal?>(reader, "kajs_zahlungen"));
				Assert.Null(DatensatzLeser.ErmittleWert<string>(reader, "kajs_name"));
				Assert.Equal(0, DatensatzLeser.ErmittleWert<int>(reader, "opti_wert"));
				Assert.Null(DatensatzLeser.ErmittleWert<DateTime?>(null, "kajs_anlagedatum"));
			}
		}
	}
}
