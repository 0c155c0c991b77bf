/*
 * Tests the data-access layer: FilterSqlErsteller turning filter criteria into SQL text and
 * parameters, KautMapper and KautImplementation reading and saving by ElementStatus, a
 * stored-procedure runner that hands out the next customer key, and KjktImplementation writing
 * checksums. Apart from the first test, which only compares strings, each test opens a
 * TestDatenbank and seeds rows with plain SQL. It then checks the outcome with SQL or by reading
 * back through the service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.Abfragen;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	public class DatenzugriffTests
	{
		private static readonly ServerParameter _Server = new ServerParameter { Mandant = 1, UserId = "test" };

		private static Kaut _Karte(int karte, string aes)
		{
			return new Kaut
			{
				kaut_mandant = 1, kaut_key_fili = 7, kaut_kasse = 2, kaut_karte = karte, kaut_aes = aes,
				kaut_anlagedatum = new DateTime(2024, 3, 1), Status = ElementStatus.Neu
			};
		}

		[Fact]
		public void Filterkriterien_werden_vor_ORDER_BY_mit_AND_angehaengt_und_benannt()
		{
			// This list becomes the bracketed OR group; its second entry is itself a bracketed
			// group whose inner entries join with AND.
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
			// Keiner on the first criterion still yields AND because the query already has a
			// WHERE; SelectIn splits the text "1, 2" into one parameter per value.
			var filter = new List<Filterkriterium>
			{
				Filterkriterium.FilterkriteriumFuer(Filtertyp.Keiner, Operator.Gleich, "kjkz_mandant", (byte)1),
				Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.SelectIn, "kjkz_kasse", "1, 2"),
				new Filterkriterium { Filtertyp = Filtertyp.Und, FilterListe = unterliste }
			};
			var parameter = new List<IDataParameter>();

			// The filter is inserted in front of ORDER BY, and the WHERE inside the subquery's
			// parentheses is left alone.
			var sql = FilterSqlErsteller.ErgaenzeFilter("SELECT * FROM dbo.kjkz WHERE kjkz_typ = (SELECT 1) ORDER BY kjkz_lfdnr", filter,
				(name, wert) => new Abfrageparameter(name, wert), parameter);

			// Parameter names come from the column in Pascal case, table prefix included; a second
			// use of the same column gets the suffix 2. Comparing with null becomes IS NULL and
			// takes no parameter.
			Assert.Equal("SELECT * FROM dbo.kjkz WHERE kjkz_typ = (SELECT 1)\r\n AND kjkz_mandant = @KjkzMandant AND kjkz_kasse IN (@KjkzKasse, @KjkzKasse2)"
				+ " AND (kjkz_key_kast >= @KjkzKeyKast OR (kjkz_key_kast >= @KjkzKeyKast2 AND kjkz_pruefsumme IS NULL))\r\n ORDER BY kjkz_lfdnr", sql);
			// Values keep their given types, so the IN list holds strings and the byte stays a
			// byte; the null criterion adds nothing, which leaves five entries.
			Assert.Equal(new object[] { (byte)1, "1", "2", 5, 4 }, parameter.ConvertAll(p => p.Value));
			// Where the query has the <<PlatzhalterWhere>> marker, the filter replaces it with its
			// own WHERE instead of being appended.
			Assert.Equal("SELECT * FROM dbo.kajs \r\n WHERE kajs_kasse = @KajsKasse ORDER BY x",
				FilterSqlErsteller.ErgaenzeFilter("SELECT * FROM dbo.kajs \r\n <<PlatzhalterWhere>> ORDER BY x",
					Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "kajs_kasse", 3), (n, w) => new Abfrageparameter(n, w), new List<IDataParameter>()));
		}

		[Fact]
		public void Lesen_mit_Platzhalterfilter_liefert_nur_die_gefilterten_Zeilen()
		{
			using (var db = new TestDatenbank())
			{
				// Three cards that each differ from the others in branch, till or key text.
				db.FuehreAus(@"INSERT INTO dbo.kaut (kaut_mandant, kaut_key_fili, kaut_kasse, kaut_karte, kaut_aes) VALUES (1, 7, 2, 1, 'a');
INSERT INTO dbo.kaut (kaut_mandant, kaut_key_fili, kaut_kasse, kaut_karte, kaut_aes) VALUES (1, 7, 3, 1, 'b');
INSERT INTO dbo.kaut (kaut_mandant, kaut_key_fili, kaut_kasse, kaut_karte, kaut_aes) VALUES (1, 8, 2, 1, 'c')");
				// Reads as branch 7 AND (till 2 OR key text "c"). Row b fails on the till and row
				// c on the branch, which leaves only a.
				var filter = new List<Filterkriterium>
				{
					Filterkriterium.FilterkriteriumFuer<Kaut>(Operator.Gleich, k => k.kaut_key_fili, 7),
					new Filterkriterium
					{
						Filtertyp = Filtertyp.Und,
						FilterListe = new List<Filterkriterium>
						{
							Filterkriterium.FilterkriteriumFuer<Kaut>(Operator.Gleich, k => k.kaut_kasse, 2),
							Filterkriterium.FilterkriteriumFuer<Kaut>(Filtertyp.Oder, Operator.Gleich, k => k.kaut_aes, "c")
						}
					}
				};

				var karten = new KautMapper().HoleAlleFuerFilter(_Server, filter);

				Assert.Equal("a", Assert.Single(karten).kaut_aes);
				// Rows fresh from the database carry the status Unveraendert.
				Assert.Equal(ElementStatus.Unveraendert, karten[0].Status);
			}
		}

		[Fact]
		public void Speichern_fuegt_ein_aendert_und_loescht_nach_dem_Status()
		{
			using (var db = new TestDatenbank())
			{
				var dienst = new KautImplementation();
				var karte = _Karte(4, "alt");
				var nurKarte4 = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer<Kaut>(Operator.Gleich, k => k.kaut_karte, 4) };

				// Neu inserts the card; the test sets Geaendert itself before the second call, so
				// the update path runs.
				Assert.False(dienst.Speichere(_Server, karte).HatFehler());
				karte.kaut_aes = "neu";
				karte.Status = ElementStatus.Geaendert;
				Assert.False(dienst.Speichere(_Server, karte).HatFehler());
				var gelesen = Assert.Single(dienst.HoleAlleFuerFilter(_Server, nurKarte4));
				Assert.Equal("neu", gelesen.kaut_aes);
				// The creation date survives insert, update and read-back unchanged.
				Assert.Equal(new DateTime(2024, 3, 1), gelesen.kaut_anlagedatum);

				// Geloescht on the read-back element deletes the row, so the same filter then
				// finds nothing.
				gelesen.Status = ElementStatus.Geloescht;
				Assert.False(dienst.Speichere(_Server, gelesen).HatFehler());
				Assert.Empty(dienst.HoleAlleFuerFilter(_Server, nurKarte4));
			}
		}

		[Fact]
		public void Gespeicherte_Prozedur_liefert_den_naechsten_Kundenschluessel()
		{
			using (var db = new TestDatenbank())
			{
				// With one customer at key 41 and number 1041, the procedure is expected to return
				// 42 and 1042, the number as a decimal.
				db.FuehreAus("INSERT INTO dbo.kund (kund_mandant, kund_key_kund, kund_kund) VALUES (1, 41, 1041)");

				var ergebnis = new SpAusfuehrerGetKundSchluessel().Execute(_Server, new BuchungsparameterGetKundSchluessel { Verbundschluessel = "V-1" });

				Assert.False(ergebnis.Buchungsfehler.HatFehler());
				var schluessel = Assert.Single(ergebnis.Daten);
				Assert.Equal(42, schluessel.kund_key_kund);
				Assert.Equal(1042m, schluessel.kund_kund);
			}
		}

		[Fact]
		public void Pruefsummen_werden_gebuendelt_nur_fuer_vom_Programm_geaenderte_Zeilen_gespeichert()
		{
			using (var db = new TestDatenbank())
			{
				// Three rows of till start 5 with consecutive numbers and no checksum yet.
				for (var lfdnr = 1; lfdnr <= 3; lfdnr++)
					db.FuehreAus($"INSERT INTO dbo.kjkt (kjkt_mandant, kjkt_key_fili, kjkt_kasse, kjkt_key_kast, kjkt_lfdnr, kjkt_bonnr) VALUES (1, 7, 2, 5, {lfdnr}, 'B{lfdnr}')");
				var dienst = new KjktImplementation();
				// An empty filter list reads every row.
				var zeilen = dienst.HoleAlleFuerFilter(_Server, new List<Filterkriterium>());
				foreach (var zeile in zeilen)
				{
					zeile.kjkt_pruefsumme = "P" + zeile.kjkt_lfdnr;
					zeile.kjkt_vergleich = "V" + zeile.kjkt_lfdnr;
					// Row 2 keeps Unveraendert, so only rows 1 and 3 count as changed by the
					// program and get written.
					zeile.Status = zeile.kjkt_lfdnr == 2 ? ElementStatus.Unveraendert : ElementStatus.GeaendertProgramm;
				}

				Assert.False(dienst.SpeicherePruefsummen(_Server, zeilen).HatFehler());

				Assert.Equal("P1", db.Wert("SELECT kjkt_pruefsumme FROM dbo.kjkt WHERE kjkt_lfdnr = 1"));
				// The skipped row's checksum is still NULL, while written rows store both checksum
				// and comparison value.
				Assert.Equal(DBNull.Value, db.Wert("SELECT kjkt_pruefsumme FROM dbo.kjkt WHERE kjkt_lfdnr = 2"));
				Assert.Equal("V3", db.Wert("SELECT kjkt_vergleich FROM dbo.kjkt WHERE kjkt_lfdnr = 3"));
			}
		}
	}
}
