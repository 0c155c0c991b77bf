/*
 * Tests the checksum fillers for receipts and day-end closings. Each filler gets a connection
 * string, is called with string arguments and writes checksum and comparison columns for the rows
 * of one receipt or closing. The import comparison returns false once content no longer matches
 * and sets the deviation flag on the rows that changed. Receipts span the six _Bon tables and
 * closings the six _Tagesabschluss tables. The helpers build per-table SQL conditions and return
 * counts as one string such as "kajo:1 kjkt:0", so a single assertion covers all tables. Seed rows
 * start with empty checksum and comparison values and deviation 0, so any filled value comes from
 * a filler.
 */
using System;
using System.Linq;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	/// <summary>
	/// Pruefsummen je Bon und je Tagesabschluss, wie die Kasse sie schreiben und beim Import pruefen laesst:
	/// Fueller mit parameterlosem Konstruktor, Connection gesetzt, Aufruf mit Zeichenketten.
	/// </summary>
	public class PruefsummenFuellerTests
	{
		/// <summary>
		/// Every write here uses this key; the last test compares with "ANDERS" to show the key is
		/// part of the checksum.
		/// </summary>
		private const string _Schluessel = "GEHEIM";
		/// <summary>
		/// kajo columns have no table prefix, unlike the other tables; see _S.
		/// </summary>
		private static readonly string[] _Bon = { "kajo", "kjkt", "kjpt", "kjkm", "kjkz", "kjrf" };
		private static readonly string[] _Tagesabschluss = { "kajs", "kajg", "kajm", "kajt", "kajw", "kajz" };

		[Fact]
		public void Bonpruefsummen_werden_fuer_den_genannten_Bon_geschrieben_und_eine_geaenderte_Zeile_weicht_ab()
		{
			using (var db = new TestDatenbank())
			{
				_LegeBonAn(db, 1);
				_LegeBonAn(db, 2);
				var fueller = _Bonfueller();

				// The arguments are client 1, branch 7, till 2, till start 5 and receipt 1, with
				// the last flag true so that all six tables are filled.
				Assert.True(fueller.SchreibeFuerBonNr("1", "7", "2", "5", "1", _Schluessel, true));
				Assert.Equal(_Je(_Bon, 1), _Zaehle(db, _Bon, t => _Gefuellt(t) + $" AND {_S(t, "lfdnr")} = 1"));
				Assert.Equal(_Je(_Bon, 0), _Zaehle(db, _Bon, t => _Gefuellt(t) + $" AND {_S(t, "lfdnr")} = 2"));
				// SchreibeFuerKassenBon for receipt 2 completes the set, so both rows in every
				// table are filled.
				Assert.True(fueller.SchreibeFuerKassenBon("1", "7", "2", "5", "2", _Schluessel, true));
				Assert.Equal(_Je(_Bon, 2), _Zaehle(db, _Bon, _Gefuellt));
				Assert.True(fueller.VergleichePruefsummenFuerImport("1", "7", "2", "11", "5", "1", _Schluessel));

				// This changes the kjkz row of receipt 2, after its checksum was written.
				db.FuehreAus("UPDATE dbo.kjkz SET kjkz_betrag = 99 WHERE kjkz_lfdnr = 2");

				Assert.False(fueller.VergleichePruefsummenFuerImport("1", "7", "2", "11", "5", "1", _Schluessel));
				// Only the changed kjkz row is flagged, even though the comparison was called with
				// the same arguments as before.
				Assert.Equal("kajo:0 kjkt:0 kjpt:0 kjkm:0 kjkz:1 kjrf:0", _Zaehle(db, _Bon, _Abweichend));
				Assert.Equal(1, _Zahl(db.Wert("SELECT COUNT(*) FROM dbo.kjkz WHERE kjkz_abweichung = 1 AND kjkz_lfdnr = 2")));

				db.FuehreAus("DROP TABLE dbo.kajo");
				// With kajo missing, the write returns false rather than throwing.
				Assert.False(fueller.SchreibeFuerBonNr("1", "7", "2", "5", "2", _Schluessel, true));
			}
		}

		[Fact]
		public void Tagesabschlusspruefsummen_werden_fuer_den_genannten_Abschluss_geschrieben_und_eine_geaenderte_Zeile_weicht_ab()
		{
			using (var db = new TestDatenbank())
			{
				_LegeTagesabschlussAn(db, 4);
				_LegeTagesabschlussAn(db, 5);
				var fueller = _Tagesabschlussfueller();

				// Only till start 5 is filled; the closing for till start 4 stays untouched.
				Assert.True(fueller.SchreibeFuerTagesabschluss("1", "7", "2", "5", _Schluessel, true));
				Assert.Equal(_Je(_Tagesabschluss, 1), _Zaehle(db, _Tagesabschluss, t => _Gefuellt(t) + $" AND {t}_key_kast = 5"));
				Assert.Equal(_Je(_Tagesabschluss, 0), _Zaehle(db, _Tagesabschluss, t => _Gefuellt(t) + $" AND {t}_key_kast = 4"));
				Assert.True(fueller.VergleichePruefsummenFuerTagesabschluss("1", "7", "2", "5", _Schluessel));

				// Changing the VAT rate of the till start 5 closing must be caught by the
				// comparison and flag that one kajm row.
				db.FuehreAus("UPDATE dbo.kajm SET kajm_satz = 7 WHERE kajm_key_kast = 5");

				Assert.False(fueller.VergleichePruefsummenFuerTagesabschluss("1", "7", "2", "5", _Schluessel));
				Assert.Equal("kajs:0 kajg:0 kajm:1 kajt:0 kajw:0 kajz:0", _Zaehle(db, _Tagesabschluss, _Abweichend));

				db.FuehreAus("DROP TABLE dbo.kajg");
				// With kajg missing, the closing write returns false.
				Assert.False(fueller.SchreibeFuerTagesabschluss("1", "7", "2", "4", _Schluessel, true));
			}
		}

		[Fact]
		public void Ohne_DsFinVk_werden_nur_kajo_und_kajs_geschrieben()
		{
			using (var db = new TestDatenbank())
			{
				_LegeBonAn(db, 1);
				_LegeTagesabschlussAn(db, 5);

				// With the last flag false, the call is expected to fill kajo and kajs only.
				Assert.True(_Bonfueller().SchreibeFuerBonNr("1", "7", "2", "5", "1", _Schluessel, false));
				Assert.True(_Tagesabschlussfueller().SchreibeFuerTagesabschluss("1", "7", "2", "5", _Schluessel, false));

				Assert.Equal("kajo:1 kjkt:0 kjpt:0 kjkm:0 kjkz:0 kjrf:0", _Zaehle(db, _Bon, _Gefuellt));
				Assert.Equal("kajs:1 kajg:0 kajm:0 kajt:0 kajw:0 kajz:0", _Zaehle(db, _Tagesabschluss, _Gefuellt));
			}
		}

		[Fact]
		public void Ein_zweiter_Lauf_laesst_gefuellte_Pruefsummen_stehen_und_der_Tagesabschluss_meldet_fehlende_Daten()
		{
			using (var db = new TestDatenbank())
			{
				_LegeBonAn(db, 1);
				_LegeTagesabschlussAn(db, 5);
				var bon = _Bonfueller();
				var tagesabschluss = _Tagesabschlussfueller();
				Assert.True(bon.SchreibeFuerBonNr("1", "7", "2", "5", "1", _Schluessel, true));
				Assert.True(tagesabschluss.SchreibeFuerTagesabschluss("1", "7", "2", "5", _Schluessel, true));
				var tabellen = new[] { "kajo" }.Concat(_Tagesabschluss).ToArray();
				// Captured before the data change, to show that the second run does not rewrite
				// filled checksums.
				var vorher = _Pruefsummen(db, tabellen);
				db.FuehreAus("UPDATE dbo.kajo SET VkAkt = 1;\nUPDATE dbo.kajw SET kajw_betrag = 1");

				Assert.True(bon.SchreibeFuerBonNr("1", "7", "2", "5", "1", _Schluessel, true));
				// The second closing run returns false, while the receipt run above still returns
				// true.
				Assert.False(tagesabschluss.SchreibeFuerTagesabschluss("1", "7", "2", "5", _Schluessel, true));

				Assert.Equal(vorher, _Pruefsummen(db, tabellen));
				// Because the old checksums were kept, both comparisons now fail against the
				// altered VkAkt and kajw_betrag.
				Assert.False(bon.VergleichePruefsummenFuerImport("1", "7", "2", "11", "5", "1", _Schluessel));
				Assert.False(tagesabschluss.VergleichePruefsummenFuerTagesabschluss("1", "7", "2", "5", _Schluessel));
			}
		}

		[Fact]
		public void Mit_einem_anderen_Schluessel_weicht_beim_Import_jede_Zeile_ab()
		{
			using (var db = new TestDatenbank())
			{
				_LegeBonAn(db, 1);
				_LegeBonAn(db, 2);
				var fueller = _Bonfueller();
				Assert.True(fueller.SchreibeFuerBonNr("1", "7", "2", "5", "1", _Schluessel, true));
				Assert.True(fueller.SchreibeFuerBonNr("1", "7", "2", "5", "2", _Schluessel, true));

				// With a different key, every row of both receipts is flagged, i.e. two per table.
				Assert.False(fueller.VergleichePruefsummenFuerImport("1", "7", "2", "11", "5", "1", "ANDERS"));

				Assert.Equal(_Je(_Bon, 2), _Zaehle(db, _Bon, _Abweichend));
			}
		}

		private static BonPruefsummenFueller _Bonfueller()
		{
			// The constructor takes no arguments, so the connection is set as a property before
			// any call.
			return new BonPruefsummenFueller { Connection = "DSN=WinWa;" };
		}

		private static TagesabschlussPruefsummenFueller _Tagesabschlussfueller()
		{
			return new TagesabschlussPruefsummenFueller { Connection = "DSN=WinWa;" };
		}

		/// <summary>Ein Bon (Kassenstart 5, LfdNr bon, kajo-Id 10+bon) in kajo und kj*, Pruefsummen leer.</summary>
		private static void _LegeBonAn(TestDatenbank db, int bon)
		{
			// Client, branch, till and till start 5 open every insert. Amounts are built as
			// {bon}9.99, e.g. 19.99 for receipt 1, and kajo Id is 10+bon.
			const string k = "1, 7, 2, 5";
			db.FuehreAus(
				$"INSERT INTO dbo.kajo (Mandant, KeyFili, Kasse, KeyKast, Id, LfdNr, BonPos, Kennzeichen, BonNr, VkAkt, VersionTools, PruefSumme, Vergleich, Abweichung) VALUES ({k}, {10 + bon}, {bon}, 1, 'P', 'B{bon}', {bon}9.99, 'v1.000.002', '', '', 0);\n" +
				$"INSERT INTO dbo.kjkt (kjkt_mandant, kjkt_key_fili, kjkt_kasse, kjkt_key_kast, kjkt_lfdnr, kjkt_bonnr, kjkt_umsatz_brutto, kjkt_pruefsumme, kjkt_vergleich, kjkt_abweichung) VALUES ({k}, {bon}, 'B{bon}', {bon}9.99, '', '', 0);\n" +
				$"INSERT INTO dbo.kjpt (kjpt_mandant, kjpt_key_fili, kjpt_kasse, kjpt_key_kast, kjpt_lfdnr, kjpt_tse_tanr, kjpt_tse_sig, kjpt_pruefsumme, kjpt_vergleich, kjpt_abweichung) VALUES ({k}, {bon}, {100 + bon}, 'SIG{bon}', '', '', 0);\n" +
				$"INSERT INTO dbo.kjkm (kjkm_mandant, kjkm_key_fili, kjkm_kasse, kjkm_key_kast, kjkm_lfdnr, kjkm_ust_id, kjkm_betrag_brutto, kjkm_pruefsumme, kjkm_vergleich, kjkm_abweichung) VALUES ({k}, {bon}, 1, {bon}9.99, '', '', 0);\n" +
				$"INSERT INTO dbo.kjkz (kjkz_mandant, kjkz_key_fili, kjkz_kasse, kjkz_key_kast, kjkz_lfdnr, kjkz_zahlart_id, kjkz_betrag, kjkz_pruefsumme, kjkz_vergleich, kjkz_abweichung) VALUES ({k}, {bon}, 1, {bon}9.99, '', '', 0);\n" +
				$"INSERT INTO dbo.kjrf (kjrf_mandant, kjrf_key_fili, kjrf_kasse, kjrf_key_kast, kjrf_lfdnr, kjrf_bonpos, kjrf_ref_bon_id, kjrf_pruefsumme, kjrf_vergleich, kjrf_abweichung) VALUES ({k}, {bon}, 1, 'R{bon}', '', '', 0)");
		}

		/// <summary>Ein Tagesabschluss (Kassenstart kast) in kajs, kajg, kajm, kajt, kajw, kajz, Pruefsummen leer.</summary>
		private static void _LegeTagesabschlussAn(TestDatenbank db, int kast)
		{
			// The date is built as "2024-03-0{kast}", so it is only valid for one-digit till
			// starts, e.g. 5 gives 2024-03-05.
			var k = $"1, 7, 2, {kast}";
			db.FuehreAus(
				$"INSERT INTO dbo.kajs (kajs_mandant, kajs_key_fili, kajs_kasse, kajs_key_kast, kajs_buchungstag, kajs_zahlungen, kajs_pruefsumme, kajs_vergleich, kajs_abweichung) VALUES ({k}, '2024-03-0{kast}', 49.99, '', '', 0);\n" +
				$"INSERT INTO dbo.kajg (kajg_mandant, kajg_key_fili, kajg_kasse, kajg_key_kast, kajg_bus_typ, kajg_ust_schluessel, kajg_ums_brutto, kajg_pruefsumme, kajg_vergleich, kajg_abweichung) VALUES ({k}, 'Umsatz', 1, 49.99, '', '', 0);\n" +
				$"INSERT INTO dbo.kajm (kajm_mandant, kajm_key_fili, kajm_kasse, kajm_key_kast, kajm_schluessel, kajm_satz, kajm_pruefsumme, kajm_vergleich, kajm_abweichung) VALUES ({k}, 1, 19, '', '', 0);\n" +
				$"INSERT INTO dbo.kajt (kajt_mandant, kajt_key_fili, kajt_kasse, kajt_key_kast, kajt_id, kajt_serial, kajt_pruefsumme, kajt_vergleich, kajt_abweichung) VALUES ({k}, 1, 'SER1', '', '', 0);\n" +
				$"INSERT INTO dbo.kajw (kajw_mandant, kajw_key_fili, kajw_kasse, kajw_key_kast, kajw_waehr, kajw_betrag, kajw_pruefsumme, kajw_vergleich, kajw_abweichung) VALUES ({k}, 'EUR', 49.99, '', '', 0);\n" +
				$"INSERT INTO dbo.kajz (kajz_mandant, kajz_key_fili, kajz_kasse, kajz_key_kast, kajz_zahlart_typ, kajz_zahlart_betrag, kajz_pruefsumme, kajz_vergleich, kajz_abweichung) VALUES ({k}, 'Bar', 49.99, '', '', 0)");
		}

		/// <summary>Spalte der Tabelle: kajo ohne Vorsilbe, sonst tabelle_spalte.</summary>
		private static string _S(string tabelle, string spalte)
		{
			// _S("kjkz", "lfdnr") gives kjkz_lfdnr, whereas _S("kajo", "lfdnr") gives lfdnr.
			return tabelle == "kajo" ? spalte : tabelle + "_" + spalte;
		}

		private static string _Gefuellt(string t)
		{
			// Counts as filled only when both the checksum and the comparison value are non-empty.
			return $"{_S(t, "pruefsumme")} <> '' AND {_S(t, "vergleich")} <> ''";
		}

		private static string _Abweichend(string t)
		{
			return $"{_S(t, "abweichung")} = 1";
		}

		/// <summary>Je Tabelle die Anzahl der Zeilen mit der Bedingung, z. B. "kajo:1 kjkt:0".</summary>
		private static string _Zaehle(TestDatenbank db, string[] tabellen, Func<string, string> bedingung)
		{
			// Runs one COUNT per table; with _Abweichend and _Bon it yields e.g. "kajo:0 kjkt:0
			// kjpt:0 kjkm:0 kjkz:1 kjrf:0".
			return string.Join(" ", tabellen.Select(t => t + ":" + _Zahl(db.Wert($"SELECT COUNT(*) FROM dbo.{t} WHERE {bedingung(t)}"))));
		}

		/// <summary>Die Pruefsummen der (je einen) Zeile der Tabellen.</summary>
		private static string _Pruefsummen(TestDatenbank db, string[] tabellen)
		{
			// There is no WHERE clause, so this is only meaningful when each listed table holds a
			// single row, as in the test that calls it.
			return string.Join("|", tabellen.Select(t => db.Wert($"SELECT {_S(t, "pruefsumme")} FROM dbo.{t}")));
		}

		private static string _Je(string[] tabellen, int anzahl)
		{
			// _Je(_Bon, 1) gives "kajo:1 kjkt:1 kjpt:1 kjkm:1 kjkz:1 kjrf:1", the form _Zaehle
			// returns.
			return string.Join(" ", tabellen.Select(t => t + ":" + anzahl));
		}

		private static int _Zahl(object wert)
		{
			// Convert.ToInt32 accepts whatever numeric type the driver returns for COUNT(*).
			return Convert.ToInt32(wert);
		}
	}
}
