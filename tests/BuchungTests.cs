/*
 * Books one whole receipt through KassenbonImplementation.Buche against a TestDatenbank, then
 * checks with SQL what reached the log tables (kl*), the import tables (ka*) and dbo.imda. Both
 * tests build the same receipt from _Bon. Its customer, address and contact carry the key -1,
 * which booking must replace with a real key. The second test drops the import tables first so
 * that a procedure fails. It expects that error inside the FehlerObjekt, while the log rows and
 * import records are still written.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Kasse.Basis;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Kasse;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	public class BuchungTests
	{
		/// <summary>
		/// Editor 5 is checked later as kabk_editor of the head, which the test head itself leaves
		/// unset.
		/// </summary>
		private static readonly ServerParameter _Server = new ServerParameter { Mandant = 1, Editor = 5, UserId = "test" };

		/// <summary>
		/// Every position belongs to receipt 42 of till start 500 at branch 7, till 2; only its
		/// number, kind and amount vary.
		/// </summary>
		private static Kabp _Position(int bonpos, byte posart, decimal betrag)
		{
			return new Kabp
			{
				kabp_mandant = 1, kabp_key_fili = 7, kabp_kasse = 2, kabp_key_kast = 500, kabp_bonnr = 42, kabp_bonpos = bonpos,
				kabp_key_pers = 11, kabp_bezeichnung = "Artikel " + bonpos, kabp_posart = posart, kabp_menge = 1, kabp_vk_akt = betrag,
				kabp_gesamt = betrag, kabp_mwst = 19m, kabp_status = 1, kabp_editor = 5, kabp_editdat = new DateTime(2024, 5, 3, 10, 15, 0)
			};
		}

		private static Kabz _Zahlung(short posnr, byte zahlungsart, decimal betrag)
		{
			return new Kabz
			{
				kabz_mandant = 1, kabz_key_fili = 7, kabz_kasse = 2, kabz_key_kast = 500, kabz_bonnr = 42, kabz_posnr = posnr,
				kabz_zahlungsart = zahlungsart, kabz_betrag = betrag, kabz_waer = "EUR", kabz_mwst = 19m, kabz_editdat = new DateTime(2024, 5, 3, 10, 15, 0)
			};
		}

		/// <summary>Ein Bon mit neuem Kunden (negative Schluessel), Kassenstart, Kopf, drei Positionen (eine mit Posart 60) und zwei Zahlungen.</summary>
		private static Kassenbon _Bon()
		{
			return new Kassenbon
			{
				Kunde = new KundKasse
				{
					kund_key_kund = -1, kund_kund = -1, kund_kurz = "MUSTER", kund_verbundnr = "VB-4711", kund_key_fili = 7,
					Adressen = new List<AdreKasse> { new AdreKasse { adre_key_adre = -1, adre_ansart = 1, adre_name1 = "Erika Mustermann", adre_ort = "Musterstadt" } },
					Ansprechpartner = new List<KdapKasse> { new KdapKasse { kdap_key_kund = -1, kdap_key_kdap = 1, kdap_name = "Max Mustermann" } }
				},
				Kassenstart = new Kast { kast_mandant = 1, kast_key_fili = 7, kast_kasse = 2, kast_key_kast = 500, kast_datum_ab = new DateTime(2024, 5, 3, 8, 0, 0), kast_bonnr = 41 },
				Kopf = new Kabk { kabk_mandant = 1, kabk_key_fili = 7, kabk_kasse = 2, kabk_key_kast = 500, kabk_bonnr = 42, kabk_bonart = 1, kabk_key_kund = -1,
					kabk_positionen = 3, kabk_bonsumme = 59.90m, kabk_bonendsumme = 59.90m, kabk_datum = new DateTime(2024, 5, 3, 10, 15, 0), kabk_ansart = 1 },
				Positionen = new List<Kabp> { _Position(1, 1, 39.90m), _Position(2, 60, 0m), _Position(3, 1, 20.00m) },
				Zahlungen = new List<Kabz> { _Zahlung(1, 1, 50m), _Zahlung(2, 3, 9.90m) }
			};
		}

		[Fact]
		public void Buche_legt_den_neuen_Kunden_an_und_bucht_Start_Kopf_Positionen_und_Zahlungen_in_Log_und_Import()
		{
			using (var db = new TestDatenbank())
			{
				// An existing customer with key 7 and number 100 makes the asserts expect key 8
				// and number 101 for the new customer.
				db.FuehreAus("INSERT INTO dbo.kund (kund_mandant, kund_key_kund, kund_kund, kund_verbundnr) VALUES (1, 7, 100, 'VB-1')");
				var bon = _Bon();
				// Error code 3 on the third position should send it to dbo.imda as well as to
				// kabp.
				bon.Positionen[2].kabp_fehler = 3;

				var fehler = new KassenbonImplementation().Buche(_Server, bon);

				Assert.False(fehler.HatFehler(), fehler.ToString());
				// The -1 keys of customer, address and contact all become 8, so the generated key
				// reaches the child rows too.
				Assert.Equal("8|101|MUSTER", db.Wert("SELECT kund_key_kund || '|' || kund_kund || '|' || kund_kurz FROM dbo.kund WHERE kund_verbundnr = 'VB-4711'"));
				Assert.Equal("8|Erika Mustermann", db.Wert("SELECT adre_key_adre || '|' || adre_name1 FROM dbo.adre"));
				Assert.Equal("8|Max Mustermann", db.Wert("SELECT kdap_key_kund || '|' || kdap_name FROM dbo.kdap"));
				// klst and kast each hold one row, so the cross join yields a single line; receipt
				// number 41 of the till start is stored as given.
				Assert.Equal("500|41|500|41", db.Wert("SELECT klst_key_kast || '|' || klst_bonnr || '|' || kast_key_kast || '|' || kast_bonnr FROM dbo.klst, dbo.kast"));
				Assert.Equal("8|59.9|8|59.9|5", db.Wert("SELECT klbk_key_kund || '|' || klbk_bonendsumme || '|' || kabk_key_kund || '|' || kabk_bonendsumme || '|' || kabk_editor FROM dbo.klbk, dbo.kabk"));
				// Position 2, with kind 60 and amount 0, is missing from both klbp and kabp;
				// SQLite prints 20.00 as 20.
				Assert.Equal("1:39.9,3:20", db.Wert("SELECT group_concat(klbp_bonpos || ':' || klbp_gesamt) FROM (SELECT * FROM dbo.klbp ORDER BY klbp_bonpos)"));
				Assert.Equal("1:39.9,3:20", db.Wert("SELECT group_concat(kabp_bonpos || ':' || kabp_gesamt) FROM (SELECT * FROM dbo.kabp ORDER BY kabp_bonpos)"));
				// Both payments reach the log with their VAT rate, and the import table keeps
				// their payment kinds.
				Assert.Equal("1:50:19,2:9.9:19", db.Wert("SELECT group_concat(klbz_posnr || ':' || klbz_betrag || ':' || klbz_mwst) FROM (SELECT * FROM dbo.klbz ORDER BY klbz_posnr)"));
				Assert.Equal("1:1,2:3", db.Wert("SELECT group_concat(kabz_posnr || ':' || kabz_zahlungsart) FROM (SELECT * FROM dbo.kabz ORDER BY kabz_posnr)"));
				// Position mit Fehler 3: zusaetzlich als Importdatensatz
				Assert.StartsWith("@Object=kabp, @kabp_referenz=1.7.2.500.42.3 ", (string)db.Wert("SELECT imda_daten FROM dbo.imda"));
				// Only the flagged position gives an import record. Its reference above is client,
				// branch, till, till start, receipt and position joined by dots (1.7.2.500.42.3).
				Assert.Equal(1, Convert.ToInt32(db.Wert("SELECT COUNT(*) FROM dbo.imda")));
			}
		}

		[Fact]
		public void Buche_gibt_den_Fehler_einer_Prozedur_im_FehlerObjekt_zurueck_und_legt_nicht_importierte_Positionen_in_imda_ab()
		{
			using (var db = new TestDatenbank())
			{
				// Without kabp and kabz the import procedures cannot write, which provokes the
				// procedure error.
				db.FuehreAus("DROP TABLE dbo.kabp;\nDROP TABLE dbo.kabz");
				var bon = _Bon();
				bon.Positionen[2].kabp_fehler = 3;

				var fehler = new KassenbonImplementation().Buche(_Server, bon);

				// The error text starts with the name of the failing procedure, followed by its
				// message.
				Assert.Contains(fehler.Fehlermeldungen, f => f.Anzeigetext.StartsWith("dbo.Sp_ImpKassZahlung: "));
				// Positions 1 and 3 now both land in imda, in key order, and the kind-60 position
				// still stays out; 14 characters from '@kabp_bonpos=' take exactly one digit.
				Assert.Equal("@kabp_bonpos=1,@kabp_bonpos=3", db.Wert("SELECT group_concat(substr(imda_daten, instr(imda_daten, '@kabp_bonpos='), 14)) FROM (SELECT * FROM dbo.imda ORDER BY imda_key_imda)"));
				// The log payments are still written although the import failed.
				Assert.Equal(2, Convert.ToInt32(db.Wert("SELECT COUNT(*) FROM dbo.klbz")));
			}
		}
	}
}
