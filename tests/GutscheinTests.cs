/*
 * Exercises the voucher services against a TestDatenbank that each test opens and disposes in a
 * using block. Tests seed rows with raw SQL where needed, call GutsImplementation or
 * GutrImplementation, and check both the returned error object and the table contents read back
 * through db.Wert. The voucher tests all act as the shared _Kasse (client 1, branch 7, till 2),
 * and _OffenerGutschein seeds vouchers for a chosen till so that till 2 can be set against till 3.
 * The discount campaign dates are computed relative to today, so the expired and overlapping cases
 * hold on any day the tests run.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	public class GutscheinTests
	{
		/// <summary>Die Kasse 2 der Filiale 7.</summary>
		private static readonly ServerParameter _Kasse = new ServerParameter { Mandant = 1, UserId = "test", Filiale = "7", Ursprung = "2" };

		private static string _Datum(DateTime datum)
		{
			// Renders a date as an SQL literal; for example, today minus 60 days at midnight
			// becomes "yyyy-MM-dd 00:00:00" with that day's date.
			return datum.ToString("yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>Ein fuer den Verkauf an Kasse 2 der Filiale 7 freigegebener Gutschein (Status 1).</summary>
		private static string _OffenerGutschein(string nummer, int kasse)
		{
			// Only the number and the till vary. Type key 1, status 1 and amount 25 are fixed,
			// which is why the reservation test expects the type seeded under key 1 to be reported
			// with amount 25.
			return "INSERT INTO dbo.guts (guts_key_guta, guts_mandant, guts_nummer, guts_key_fili, guts_Kasse, guts_Status, guts_Betrag_erstellt, guts_fuer_verkauf) "
				+ $"VALUES (1, 1, '{nummer}', 7, {kasse}, 1, 25, 1)";
		}

		[Fact]
		public void Eine_Reihe_Gutscheine_wird_erzeugt_und_einer_ueber_seine_Nummer_gefunden()
		{
			using (var db = new TestDatenbank())
			{
				var dienst = new GutsImplementation();

				// Prefix "GS" plus three consecutive numbers from 100 should give GS100, GS101 and
				// GS102, as the count below checks.
				var fehler = dienst.GutscheineErzeugen(_Kasse, new NeueGutscheine
				{
					Anzahl = 3, Wert = 25m, GutscheineFuerVerkaufBestimmt = true, GueltigVon = new DateTime(2026, 1, 1),
					KassID = 7, GutaID = 1, Vorsatz = "GS", Startnummer = 100
				});

				Assert.False(fehler.HatFehler());
				// The generated vouchers are expected with status 0, unlike the status 1 rows that
				// _OffenerGutschein seeds.
				Assert.Equal(3, Convert.ToInt32(db.Wert("SELECT COUNT(*) FROM dbo.guts WHERE guts_mandant = 1 AND guts_key_fili = 7 AND guts_Status = 0 AND guts_nummer IN ('GS100', 'GS101', 'GS102')")));
				var gutschein = dienst.Hole(_Kasse, "GS101");
				Assert.Equal(25m, gutschein.guts_betrag_erstellt);
				Assert.Equal(1, gutschein.guts_key_guta);
				// An unknown number yields null rather than an error.
				Assert.Null(dienst.Hole(_Kasse, "GS999"));
			}
		}

		[Fact]
		public void Eine_schon_vergebene_Nummer_bricht_die_Reihe_ab()
		{
			using (var db = new TestDatenbank())
			{
				var dienst = new GutsImplementation();
				// Creates GS102 alone, so the next series runs into it; the result of this call is
				// not checked.
				dienst.GutscheineErzeugen(_Kasse, new NeueGutscheine { Anzahl = 1, Wert = 10m, GutaID = 1, Vorsatz = "GS", Startnummer = 102 });

				// The series 101..103 collides at its second number, GS102.
				var fehler = dienst.GutscheineErzeugen(_Kasse, new NeueGutscheine { Anzahl = 3, Wert = 10m, GutaID = 1, Vorsatz = "GS", Startnummer = 101 });

				Assert.Contains(fehler.Fehlermeldungen, f => f.Fehlermeldung.Contains("GS102"));
				// Only the earlier GS102 remains, so even GS101, which comes before the collision,
				// must not have been stored.
				Assert.Equal(1, Convert.ToInt32(db.Wert("SELECT COUNT(*) FROM dbo.guts")));
			}
		}

		[Fact]
		public void Ein_Gutschein_mit_negativem_Betrag_und_vor_dem_Beginn_endender_Gueltigkeit_wird_nicht_gespeichert()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus(_OffenerGutschein("GS1", 2));
				var dienst = new GutsImplementation();
				var gutschein = dienst.Hole(_Kasse, "GS1");
				gutschein.guts_betrag_erstellt = -5m;
				gutschein.guts_gueltig_von = new DateTime(2026, 2, 1);
				gutschein.guts_gueltig_bis = new DateTime(2026, 1, 31);
				// Marked as changed so that Speichere treats the object as an update of the loaded
				// row.
				gutschein.Status = ElementStatus.Geaendert;

				var fehler = dienst.Speichere(_Kasse, gutschein);

				// One message for the negative amount and one for the reversed validity period,
				// both prefixed with the voucher number.
				Assert.Equal(2, fehler.Fehlermeldungen.Count(f => f.Fehlermeldung.StartsWith("Gutschein mit Nummer GS1 ")));
				// The stored amount must still be the seeded 25, so a failed validation leaves the
				// row unchanged.
				Assert.Equal(25m, Convert.ToDecimal(db.Wert("SELECT guts_Betrag_erstellt FROM dbo.guts WHERE guts_nummer = 'GS1'")));
			}
		}

		[Fact]
		public void Die_Reservierung_gibt_jeden_offenen_Gutschein_der_Kasse_nur_einmal_heraus()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus("INSERT INTO dbo.guta (guta_mandant, guta_key_guta, guta_bez) VALUES (1, 1, 'Geschenkgutschein');\n"
					+ "INSERT INTO dbo.guta (guta_mandant, guta_key_guta, guta_bez) VALUES (1, 2, 'Rabattgutschein');\n"
					+ _OffenerGutschein("GS100", 2) + ";\n" + _OffenerGutschein("GS101", 2) + ";\n" + _OffenerGutschein("GS200", 3));
				var dienst = new GutsImplementation();

				// Only type 1 has vouchers for till 2; type 2 has none, and GS200 belongs to till
				// 3.
				var art = Assert.Single(dienst.OffeneGutscheinarten(_Kasse));
				Assert.Equal("Geschenkgutschein", art.Bezeichnung);
				Assert.Equal(25m, art.Betrag);

				// Three reservations in a row for type 1; the third finds nothing, so ?. turns its
				// missing voucher into null.
				var nummern = Enumerable.Range(0, 3).Select(i => dienst.NaechsterOffenerGutschein(_Kasse, 1, 2500).OffenerGutschein?.guts_nummer).ToList();

				Assert.Equal(new[] { "GS100", "GS101", null }, nummern);
				// Each handed-out voucher is expected to be stored with status 6.
				Assert.Equal(2, Convert.ToInt32(db.Wert("SELECT COUNT(*) FROM dbo.guts WHERE guts_Status = 6 AND guts_nummer IN ('GS100', 'GS101')")));
				// Once both till-2 vouchers are reserved, no type is offered any more.
				Assert.Empty(dienst.OffeneGutscheinarten(_Kasse));
			}
		}

		[Fact]
		public void Ein_Rabattgutschein_wird_mit_neuem_Schluessel_und_sortierten_Schwellwerten_gespeichert()
		{
			using (var db = new TestDatenbank())
			{
				// Campaign key 4 issued from 60 to 30 days ago in branch 7 is already expired, so
				// it must not count as active.
				db.FuehreAus("INSERT INTO dbo.gutr (gutr_mandant, gutr_key_gutr, gutr_bezeichnung, gutr_ausgabe_von, gutr_ausgabe_bis, gutr_filialkeys) "
					+ $"VALUES (1, 4, 'abgelaufen', '{_Datum(DateTime.Today.AddDays(-60))}', '{_Datum(DateTime.Today.AddDays(-30))}', '7')");
				var dienst = new GutrImplementation();
				var neu = new Gutr
				{
					gutr_mandant = 1, gutr_bezeichnung = "Winter", gutr_ausgabe_von = DateTime.Today, gutr_ausgabe_bis = DateTime.Today.AddDays(30),
					gutr_schwellwert1 = 100m, gutr_reduzierung1 = 10m, gutr_schwellwert2 = 50m, gutr_reduzierung2 = 5m, Status = ElementStatus.Neu
				};

				Assert.False(dienst.Speichere(_Kasse, neu).HatFehler());

				var aktiv = Assert.Single(dienst.HoleAlleAktivenRabattgutscheine(_Kasse));
				// The new campaign gets key 5, one above the highest existing key 4.
				Assert.Equal(5, aktiv.gutr_key_gutr);
				// The thresholds were given as 100/10 then 50/5 and read back in ascending order
				// with their reductions kept in pairs; the unused third pair reads back as 0.
				Assert.Equal(new decimal?[] { 50m, 5m, 100m, 10m, 0m, 0m },
					new[] { aktiv.gutr_schwellwert1, aktiv.gutr_reduzierung1, aktiv.gutr_schwellwert2, aktiv.gutr_reduzierung2, aktiv.gutr_schwellwert3, aktiv.gutr_reduzierung3 });
			}
		}

		[Fact]
		public void Ein_Rabattgutschein_darf_sich_mit_gemeinsamen_Filialen_nicht_ueberschneiden_und_nicht_das_Retourenpraefix_tragen()
		{
			using (var db = new TestDatenbank())
			{
				// Option 6005 holds "RT" as the returns prefix, and campaign key 4 covers branches
				// 7 and 8 from 10 days ago until 30 days ahead.
				db.FuehreAus("INSERT INTO dbo.opti (opti_mandant, opti_option, opti_userid, opti_pcname, opti_wert) VALUES (1, 6005, 0, '', 'RT');\n"
					+ "INSERT INTO dbo.gutr (gutr_mandant, gutr_key_gutr, gutr_bezeichnung, gutr_ausgabe_von, gutr_ausgabe_bis, gutr_praefix, gutr_filialkeys) "
					+ $"VALUES (1, 4, 'Winter', '{_Datum(DateTime.Today.AddDays(-10))}', '{_Datum(DateTime.Today.AddDays(30))}', 'RW', '7, 8')");
				var dienst = new GutrImplementation();
				Func<int, int, string, string, Gutr> gutschein = (von, bis, filialen, praefix) => new Gutr
				{
					gutr_mandant = 1, gutr_ausgabe_von = DateTime.Today.AddDays(von), gutr_ausgabe_bis = DateTime.Today.AddDays(bis),
					gutr_filialkeys = filialen, gutr_praefix = praefix, Status = ElementStatus.Neu
				};

				// Days 5..60 in branches 3 and 7 overlap campaign 4 on branch 7, and the prefix
				// equals the returns prefix, so two messages are expected in this order.
				var fehler = dienst.ValidiereRabattgutschein(_Kasse, gutschein(5, 60, "3, 7", "RT"));

				Assert.Equal(new[] { "Aktionen mit gemeinsamen Filialen dürfen sich zeitlich nicht überschneiden.", "Das Präfix darf nicht gleich dem Retouren-Präfix sein." },
					fehler.Fehlermeldungen.Select(f => f.Fehlermeldung));
				// The same period passes when branch 3 alone is involved, because no branch is
				// shared.
				Assert.False(dienst.ValidiereRabattgutschein(_Kasse, gutschein(5, 60, "3", "RB")).HatFehler());
				// Branch 7 passes from day 40, because campaign 4 ends at day 30.
				Assert.False(dienst.ValidiereRabattgutschein(_Kasse, gutschein(40, 70, "7", "RB")).HatFehler());
			}
		}
	}
}
