/*
 * Checks the lookup queries over the journal tables and the generic table services against seeded
 * data. _ZweiBelegeZweiKassen lays out receipts 1 and 2 of till 2, receipt 1 of till 3 and a copy
 * under client 2, so each assertion can show that rows of another till, receipt or client are left
 * out. _Filter turns alternating field names and values into AND/equals criteria. _Rundlauf drives
 * any IImplementation through insert, filtered read, update and delete, comparing a caller-chosen
 * fingerprint of the fields after each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	/// <summary>
	/// Die Nachschlage-Operationen der Journaltabellen, die einfachen Tabellendienste und BonArtZuBelegartWandler.
	/// </summary>
	public class NachschlagenTests
	{
		/// <summary>
		/// Carries only client and user; branch and till come from the filters.
		/// </summary>
		private static readonly ServerParameter _Server = new ServerParameter { Mandant = 1, UserId = "test" };

		// Zwei Belege (lfdnr 1 und 2) der Kasse 2 und ein Beleg der Kasse 3 (Filiale 7, Mandant 1), dazu derselbe Beleg bei Mandant 2.
		private const string _ZweiBelegeZweiKassen = @"INSERT INTO dbo.kjkm (kjkm_mandant, kjkm_key_fili, kjkm_kasse, kjkm_key_kast, kjkm_lfdnr, kjkm_ust_id, kjkm_kasse_id, kjkm_betrag_brutto) VALUES
 (1, 7, 2, 10, 1, 1, 'K2', 10.0), (1, 7, 2, 10, 1, 2, 'K2', 5.5), (1, 7, 2, 10, 2, 1, 'K2', 20.0), (1, 7, 3, 20, 1, 1, 'K3', 7.0), (2, 7, 2, 10, 1, 1, 'M2', 99.0);
INSERT INTO dbo.kjkz (kjkz_mandant, kjkz_key_fili, kjkz_kasse, kjkz_key_kast, kjkz_lfdnr, kjkz_zahlart_id, kjkz_zahlart_typ, kjkz_waehr, kjkz_waehr_betrag) VALUES
 (1, 7, 2, 10, 1, 1, 'Bar', 'CHF', 3.0), (1, 7, 2, 10, 1, 2, 'Bar', 'EUR', 15.5), (1, 7, 2, 10, 1, 3, 'Unbar', 'EUR', 1.25), (1, 7, 2, 10, 1, 4, 'Bar', 'EUR', 0.5),
 (1, 7, 2, 10, 2, 1, 'Bar', 'EUR', 20.0), (1, 7, 3, 20, 1, 1, 'Bar', 'EUR', 7.0), (2, 7, 2, 10, 1, 1, 'Bar', 'EUR', 99.0);
INSERT INTO dbo.kjpt (kjpt_mandant, kjpt_key_fili, kjpt_kasse, kjpt_key_kast, kjpt_lfdnr, kjpt_tse_tanr) VALUES
 (1, 7, 2, 10, 1, 41), (1, 7, 2, 10, 2, 42), (1, 7, 3, 20, 1, 77), (2, 7, 2, 10, 1, 500);
INSERT INTO dbo.kajs (kajs_mandant, kajs_key_fili, kajs_kasse, kajs_key_kast, kajs_kasse_id, kajs_erstellung) VALUES
 (1, 7, 2, 11, 'K2', '2024-02-10 08:00:00.000'), (1, 7, 2, 10, '  K2-Start  ', '2024-01-10 08:00:00.000'), (1, 7, 3, 5, 'K3', '2024-01-15 08:00:00.000');
INSERT INTO dbo.opti (opti_mandant, opti_option, opti_userid, opti_pcname, opti_wert) VALUES (1, 2004, 0, '', '.'), (2, 2003, 0, '', '2024.1')";

		/// <summary>
		/// Expects name/value pairs: _Filter("kjkm_kasse", 2, "kjkm_lfdnr", 1) gives two criteria.
		/// An odd count runs past the array end, and a non-string name fails the cast.
		/// </summary>
		private static List<Filterkriterium> _Filter(params object[] feldUndWert)
		{
			var filter = new List<Filterkriterium>();
			for (var i = 0; i < feldUndWert.Length; i += 2)
				filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, (string)feldUndWert[i], feldUndWert[i + 1]));
			return filter;
		}

		[Fact]
		public void Belegkopfdaten_sind_die_Ust_Summen_nur_des_angefragten_Belegs()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus(_ZweiBelegeZweiKassen);

				// Receipt 1 of till 2 has two VAT rows; receipt 2, till 3 and the client 2 copy
				// must not show up. Amounts are read with four decimals.
				var summen = new KjkmImplementation().HoleBelegKopfdaten(_Server, _Filter("kjkm_kasse", 2, "kjkm_lfdnr", 1));

				Assert.Equal(new[] { "K2 1 10.0000", "K2 2 5.5000" },
					summen.Select(k => k.kjkm_kasse_id + " " + k.kjkm_ust_id + " " + k.kjkm_betrag_brutto?.ToString(System.Globalization.CultureInfo.InvariantCulture)));
			}
		}

		[Fact]
		public void Belegdaten_sind_die_Zahlungssummen_des_Belegs_je_Zahlart_und_Waehrung_Euro_zuerst()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus(_ZweiBelegeZweiKassen);

				// Bar EUR 15.5 and 0.5 add up to 16 and come before Bar CHF 3, then Unbar EUR
				// 1.25; the CHF amount is not converted.
				var summen = new KjkzImplementation().HoleBelegdaten(_Server, _Filter("kjkz_kasse", 2, "kjkz_lfdnr", 1));

				Assert.Equal(new[] { "Bar EUR 16", "Bar CHF 3", "Unbar EUR 1.25" },
					summen.Select(k => k.kjkz_zahlart_typ + " " + k.kjkz_waehr + " " + (k.kjkz_waehr_betrag ?? 0).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)));
			}
		}

		[Fact]
		public void Hoechste_Tan_ist_die_der_angefragten_Kasse_und_ohne_Kassenschluessel_minus_eins()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus(_ZweiBelegeZweiKassen);
				var dienst = new KjptImplementation();

				// Till 2 holds 41 and 42, so 42 is expected; the 500 of client 2 must not count.
				Assert.Equal(42, dienst.HoleMaxTanr(_Server, _Filter("kjpt_mandant", 1, "kjpt_key_fili", 7, "kjpt_kasse", 2)));
				Assert.Equal(77, dienst.HoleMaxTanr(_Server, _Filter("kjpt_mandant", 1, "kjpt_key_fili", 7, "kjpt_kasse", 3)));
				// Without client and branch criteria the result is -1, even though till 2 has
				// rows.
				Assert.Equal(-1, dienst.HoleMaxTanr(_Server, _Filter("kjpt_kasse", 2)));
			}
		}

		[Fact]
		public void Tan_ist_die_des_angefragten_Belegs_und_ohne_Beleg_minus_eins()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus(_ZweiBelegeZweiKassen);
				var dienst = new KjptImplementation();

				// Receipt 9 does not exist, which yields -1 rather than an error.
				Assert.Equal(41, dienst.HoleTanr(_Server, _Filter("kjpt_mandant", 1, "kjpt_kasse", 2, "kjpt_lfdnr", 1)));
				Assert.Equal(-1, dienst.HoleTanr(_Server, _Filter("kjpt_mandant", 1, "kjpt_kasse", 2, "kjpt_lfdnr", 9)));
			}
		}

		[Fact]
		public void Kassen_Id_ist_die_angepasste_des_angefragten_Kassenstarts_und_sonst_leer()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus(_ZweiBelegeZweiKassen);
				var dienst = new KajsImplementation();

				// Till start 10 stores "  K2-Start  " with blanks, which are expected trimmed; the
				// "K2" of till start 11 is not chosen.
				Assert.Equal("K2-Start", dienst.ErmittleKassenId(_Server, 7, 2, 10));
				Assert.Equal("K3", dienst.ErmittleKassenId(_Server, 7, 3, 5));
				// An unknown till yields an empty string, not null.
				Assert.Equal(string.Empty, dienst.ErmittleKassenId(_Server, 7, 9, 9));
			}
		}

		[Fact]
		public void Kleinster_Kassenstart_gilt_fuer_die_angefragte_Kasse_und_den_Zeitraum_des_Journals()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus(_ZweiBelegeZweiKassen);
				var dienst = new KajsImplementation();
				Func<int, int, ExportKassenJournal> journal = (monatVon, monatBis) => new ExportKassenJournal
				{
					KeyFili = 7, KassenNr = 2, DatumVon = new DateTime(2024, monatVon, 1), DatumBis = new DateTime(2024, monatBis, 1)
				};

				// Till 2 has till starts 10 and 11, so the smallest is 10.
				Assert.Equal(10, dienst.ErmittleKleinstenKassenstart(_Server, _Filter("kajs_key_fili", 7, "kajs_kasse", 2)));
				Assert.Equal(5, dienst.ErmittleKleinstenKassenstart(_Server, _Filter("kajs_key_fili", 7, "kajs_kasse", 3)));
				// From 1 February to 1 March only till start 11 (created 10 February) lies in the
				// period; till start 10 dates from January.
				Assert.Equal(11, dienst.ErmittleKleinstenKassenstartFuerKassenjournal(_Server, journal(2, 3)));
				// No till start of till 2 falls in March to April, which yields 0.
				Assert.Equal(0, dienst.ErmittleKleinstenKassenstartFuerKassenjournal(_Server, journal(3, 4)));
			}
		}

		[Fact]
		public void Dezimaltrennzeichen_kommt_aus_Option_2004_des_Mandanten_sonst_Komma()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus(_ZweiBelegeZweiKassen);
				var dienst = new KabsImplementation();

				// Client 1 has option 2004 set to "."; client 2 has only option 2003, so the comma
				// is the fallback.
				Assert.Equal(".", dienst.ErmittleDezimaltrennzeichen(_Server, 1));
				Assert.Equal(",", dienst.ErmittleDezimaltrennzeichen(_Server, 2));
			}
		}

		[Fact]
		public void Bonart_1_und_101_sind_Kassenbelege_alle_anderen_sonstige_Vorgaenge()
		{
			Assert.Equal("Kassenbeleg-V1", BonArtZuBelegartWandler.Wandel(1));
			Assert.Equal("Kassenbeleg-V1", BonArtZuBelegartWandler.Wandel(101));
			Assert.Equal("SonstigerVorgang", BonArtZuBelegartWandler.Wandel(2));
		}

		/// <summary>Neu speichern, mit Filter lesen, aendern, loeschen; merkmal fasst die verglichenen Felder zusammen.</summary>
		private static void _Rundlauf<T>(IImplementation<T> dienst, T element, List<Filterkriterium> filter, Action<T> aendere, Func<T, string> merkmal)
			where T : AbbildungBasis
		{
			// Every read expects exactly one row for the filter, so the filter must match nothing
			// but the element under test.
			Assert.False(dienst.Speichere(_Server, element).HatFehler());
			var gelesen = Assert.Single(dienst.HoleAlleFuerFilter(_Server, filter));
			Assert.Equal(merkmal(element), merkmal(gelesen));

			aendere(gelesen);
			// Without this status the second Speichere would not be treated as an update.
			gelesen.Status = ElementStatus.Geaendert;
			Assert.False(dienst.Speichere(_Server, gelesen).HatFehler());
			var geaendert = Assert.Single(dienst.HoleAlleFuerFilter(_Server, filter));
			Assert.Equal(merkmal(gelesen), merkmal(geaendert));

			// Deletion goes through Speichere as well, selected by this status.
			geaendert.Status = ElementStatus.Geloescht;
			Assert.False(dienst.Speichere(_Server, geaendert).HatFehler());
			Assert.Empty(dienst.HoleAlleFuerFilter(_Server, filter));
		}

		[Fact]
		public void Tabellendienste_schreiben_und_lesen_zurueck_was_gesendet_wurde_je_Form_des_Mappers()
		{
			using (var db = new TestDatenbank())
			{
				// erzeugte Anweisungen, Lesen nur fuer den Mandanten des ServerParameters
				db.FuehreAus("INSERT INTO dbo.kalw (kalw_mandant, kalw_key_fili, kalw_kasse, kalw_key_kast, kalw_zahlungsart, kalw_lfdnr, kalw_waer) VALUES (2, 7, 2, 10, 1, 1, 'EUR')");
				_Rundlauf(new KalwImplementation(),
					new Kalw { kalw_mandant = 1, kalw_key_fili = 7, kalw_kasse = 2, kalw_key_kast = 10, kalw_zahlungsart = 1, kalw_lfdnr = 1, kalw_waer = "EUR", kalw_bezeichnung = "Bar", kalw_betrag = 12.5000m, Status = ElementStatus.Neu },
					_Filter("kalw_kasse", 2), k => k.kalw_bezeichnung = "Karte", k => k.kalw_mandant + k.kalw_waer + k.kalw_bezeichnung + k.kalw_betrag);

				// eigene UPDATE-Anweisung statt der erzeugten; die Option eines anderen PCs bleibt stehen
				db.FuehreAus("INSERT INTO dbo.optik (opti_mandant, opti_key_fili, opti_kasse, opti_option, opti_userid, opti_pcname, opti_wert) VALUES (1, 7, 2, 2004, 0, 'PC2', ';')");
				_Rundlauf(new OptikImplementation(),
					new Optik { opti_mandant = 1, opti_key_fili = 7, opti_kasse = 2, opti_option = 2004, opti_pcname = "PC1", opti_wert = ",", Status = ElementStatus.Neu },
					_Filter("opti_pcname", "PC1"), o => o.opti_wert = ".", o => o.opti_option + o.opti_pcname + o.opti_wert);
				Assert.Equal(";", db.Wert("SELECT opti_wert FROM dbo.optik WHERE opti_pcname = 'PC2'"));

				// Schluessel aus der Datenbank (IDENTITY), UPDATE nur offener Anfragen
				_Rundlauf(new KpfmImplementation(),
					new Kpfm { kpfm_mandant = 1, kpfm_key_fili = 7, kpfm_kasse = 2, kpfm_key_kast = 10, kpfm_bonnr = 1001, kpfm_request = "{}", kpfm_status = 0, Status = ElementStatus.Neu },
					_Filter("kpfm_kasse", 2), p => { p.kpfm_response = "{ok}"; p.kpfm_status = 1; }, p => p.kpfm_bonnr + p.kpfm_request + p.kpfm_response + p.kpfm_status);

				// eigener Leser, Spalten mit Alias = Ausdruck
				_Rundlauf(new KabsImplementation(),
					new Kabs { kabs_mandant = 1, kabs_key_fili = 7, kabs_kasse = 2, kabs_key_kast = 10, kabs_bonnr = 1001, kabs_id = 1, kabs_typ = "B", kabs_signatur = "sig", Status = ElementStatus.Neu },
					_Filter("kabs_kasse", 2), s => s.kabs_storniert = true, s => s.kabs_id + s.kabs_typ + s.kabs_signatur + s.kabs_storniert);

				// A Kalw without branch, till or till start, marked as changed, must produce an
				// error rather than a silent update.
				var ohneKasse = new Kalw { kalw_mandant = 1, kalw_waer = "EUR", Status = ElementStatus.Geaendert };
				Assert.True(new KalwImplementation().Speichere(_Server, ohneKasse).HatFehler());
			}
		}
	}
}
