/*
 * Tests the till journal export in two forms. KajoExportDurchfuehrer writes a semicolon-separated
 * journal file for one branch, till and period, while ExportKassenJournalImplementation and
 * ExportKassenjournalDurchfuehrer pack such a journal into a zip in a transfer folder.
 * _LegeJournalAn seeds two tills with one receipt a day from 1 to 3 March 2024, then writes
 * checksums with the same key that the export is later given. _LegeOptionenUndFilialeAn supplies
 * option 5002 as the transfer path and branch 107 for key 7. The tests read the produced files
 * back and compare lines and columns.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	/// <summary>
	/// Kassenjournal-Export (KajoExportDurchfuehrer, wie die Kasse ihn aufruft) und das Exportpaket je Kasse
	/// (ExportKassenJournalImplementation im IPOS, ExportKassenjournalDurchfuehrer in der Kasse).
	/// </summary>
	public class KassenjournalTests
	{
		/// <summary>
		/// Filiale (key 7, Nummer 107) mit zwei Kassen, je Tag (1.-3.3.2024) ein Bon mit Kopf und Position; Kassenstart = Tag.
		/// Die Pruefsummen schreibt der Pruefsummenfueller der Kasse mit dem Schluessel "geheim".
		/// </summary>
		private static void _LegeJournalAn(TestDatenbank db)
		{
			foreach (var kasse in new[] { 1, 2 })
			{
				// Id restarts at 1 for each till, so Id alone does not identify a row; the update
				// in the first test also filters on Kasse.
				var id = 0;
				for (var tag = 1; tag <= 3; tag++)
				{
					foreach (var pos in new[] { 0, 1 })
					{
						// KeyKast and LfdNr both equal the day; row 0 is the header "K" at 10:00
						// and row 1 the position "P" at 11:00. Bonendsumme is 10*day+till plus .5,
						// e.g. 32.5 for till 2 on day 3.
						db.FuehreAus("INSERT INTO dbo.kajo (Id, Mandant, KeyFili, Filiale, Kasse, KeyKast, LfdNr, BonPos, BonNr, Kennzeichen, Datum, Bonart, "
							+ "Positionen, Bonendsumme, ArtikelNummer, Menge, VkAkt, PruefSumme, Vergleich, BonText, Abweichung, VersionTools) VALUES "
							+ $"({++id}, 1, 7, 107, {kasse}, {tag}, {tag}, {pos}, '{tag}', '{(pos == 0 ? "K" : "P")}', '2024-03-0{tag} 1{pos}:00:00', '1', "
							+ $"1, {10 * tag + kasse}.5, 'A{pos}', {pos + 1}, {tag}.25, '', '', 'Bon {kasse}/{tag}', 0, 'v1.000.004')");
					}
					// Checksums are written per receipt only after both of its rows exist, with
					// the day as both the till start and the receipt number.
					Assert.True(new KajoPruefsummenFueller().SchreibeFuerBonNr("1", "7", kasse.ToString(), tag.ToString(), tag.ToString(), "geheim"));
				}
			}
		}

		private static void _LegeOptionenUndFilialeAn(TestDatenbank db, string transferpfad)
		{
			db.FuehreAus($@"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_userid, opti_pcname, opti_wert) VALUES (1, 5002, 0, '', '{transferpfad}');
INSERT INTO dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_bez) VALUES (1, 7, 107, 'Filiale 107')");
		}

		private static ExportKassenJournal _Paket(byte kasse, string datumBis)
		{
			return new ExportKassenJournal
			{
				KeyFili = 7, KassenNr = kasse, DatumVon = new DateTime(2024, 3, 1), DatumBis = DateTime.Parse(datumBis),
				Dateiname = "journal.csv", Dezimaltrennzeichen = ",", ExportiereBonText = true
			};
		}

		[Fact]
		public void Das_Journal_enthaelt_die_Zeilen_der_Kasse_und_des_Zeitraums_markiert_die_geaenderte_und_schliesst_mit_Pruefzeilen()
		{
			using (var db = new TestDatenbank())
			{
				_LegeJournalAn(db);
				// Id 4 of till 1 is the position row of day 2 (ids 1-2 day 1, 3-4 day 2), altered
				// after its checksum was written.
				db.FuehreAus("UPDATE dbo.kajo SET VkAkt = 99.99 WHERE Kasse = 1 AND Id = 4");
				var datei = Path.Combine(db.Ordner, "export", "journal.csv");

				var journal = new KajoExportDurchfuehrer();
				// The end 2 March 23:59:59 selects days 1 and 2 of till 1, i.e. four rows; the
				// error text is the failure message.
				Assert.True(journal.Exportiere("7", "1", "2024-03-01", "2024-03-02 23:59:59", datei, ",", "1", "geheim"), journal.Fehler.ToString());

				var zeilen = File.ReadAllLines(datei);
				Assert.Equal(new Kajo().Bezeichnung, zeilen[0]);
				// Skips the header and the two trailing summary lines, leaving the data rows only.
				var daten = zeilen.Skip(1).Take(zeilen.Length - 3).Select(z => z.Split(';')).ToList();
				Assert.Equal(new[] { "1", "2", "3", "4" }, daten.Select(z => z[0]));
				Assert.All(daten, z => Assert.Equal("1", z[4]));
				// Column 134 flags only the row altered after checksumming.
				Assert.Equal(new[] { "", "", "", "ja" }, daten.Select(z => z[134]));
				// The comma passed as separator shows up in the amount.
				Assert.Equal("99,99", daten[3][25]);
				Assert.Equal("\"Bon 1/2\"", daten[3][133]);
				// The summary lines are padded with eleven semicolons before their text.
				Assert.Equal(new[] { ";;;;;;;;;;;Anzahl Zeilen: 4", ";;;;;;;;;;;Zeilen sind lückenlos: ja" }, zeilen.Skip(zeilen.Length - 2));
			}
		}

		[Fact]
		public void Ein_Zeitraum_ohne_Zeilen_ergibt_weder_Journal_noch_Paket_und_keinen_Fehler()
		{
			using (var db = new TestDatenbank())
			{
				_LegeJournalAn(db);
				_LegeOptionenUndFilialeAn(db, db.Ordner);
				var datei = Path.Combine(db.Ordner, "export", "journal.csv");

				var journal = new KajoExportDurchfuehrer();
				// A period without rows still counts as success, and no file is created.
				Assert.True(journal.Exportiere("7", "1", "2024-04-01", "2024-04-30", datei, ",", "1", "geheim"));
				Assert.False(journal.Fehler.HatFehler());
				Assert.False(File.Exists(datei));

				var paket = _Paket(1, "2024-04-30");
				paket.DatumVon = new DateTime(2024, 4, 1);
				// The zip export for the same empty period returns no path and leaves nothing
				// named Kassenjournal* in the option 5002 folder.
				var fehler = new ExportKassenJournalImplementation().Exportiere(new ServerParameter { Mandant = 1 }, paket);
				Assert.False(fehler.HatFehler(), fehler.ToString());
				Assert.Null(fehler.EingefuegterSchluessel);
				Assert.Empty(Directory.GetFileSystemEntries(db.Ordner, "Kassenjournal*"));
			}
		}

		[Fact]
		public void Das_Paket_des_IPOS_liegt_mit_dem_Journal_der_Kasse_als_zip_im_angegebenen_Pfad()
		{
			using (var db = new TestDatenbank())
			{
				_LegeJournalAn(db);
				// Option 5002 points to an unused folder, because paket.Dateipfad below is where
				// the zip is expected.
				_LegeOptionenUndFilialeAn(db, Path.Combine(db.Ordner, "nicht-benutzt"));
				var paket = _Paket(2, "2024-03-04");
				paket.Dateipfad = Path.Combine(db.Ordner, "transfer");

				var fehler = new ExportKassenJournalImplementation().Exportiere(new ServerParameter { Mandant = 1, UserId = "test" }, paket);

				Assert.False(fehler.HatFehler(), fehler.ToString());
				var zip = Assert.Single(Directory.GetFiles(paket.Dateipfad, "*.zip"));
				// The path of the zip comes back in EingefuegterSchluessel.
				Assert.Equal(zip, fehler.EingefuegterSchluessel);
				// The file name carries the branch number 107 (not key 7) and till 2.
				Assert.StartsWith("Kassenjournal.107.2.", Path.GetFileName(zip));
				// Next to the zip, a folder with the zip's name minus ".zip" is expected to hold
				// the journal as well.
				Assert.True(File.Exists(Path.Combine(zip.Substring(0, zip.Length - 4), "Kassenjournal", "journal.csv")));
				using (var archiv = ZipFile.OpenRead(zip))
				using (var leser = new StreamReader(Assert.Single(archiv.Entries, e => e.FullName == "Kassenjournal/journal.csv").Open()))
				{
					var zeilen = leser.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
					// Nine lines: header, six data rows (three days with two rows each) and two
					// summary lines.
					Assert.Equal(9, zeilen.Length);
					Assert.All(zeilen.Skip(1).Take(6), z => Assert.Equal("2", z.Split(';')[4]));
				}
			}
		}

		/// <summary>Alle Zeilen (Journal, Abschluesse, DSFinV-K, Optionen) liegen nur in der Datenbank der Kasse, nicht in WinWa.</summary>
		[Fact]
		public void Die_Kasse_exportiert_mit_leeren_ServerParametern_aus_ihrer_Datenbank_in_den_Transferpfad_der_Optionen()
		{
			using (var db = new TestDatenbank(kasseGetrennt: true))
			{
				// Seeded with the same till data the DsFinVk tests use, so the expected zip
				// entries can be taken from them.
				DsFinVkTests._FuelleKasse(db);
				var transfer = Path.Combine(db.Ordner, "transfer");
				db.FuehreAus($"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_userid, opti_pcname, opti_wert) VALUES (1, 5002, 0, '', '{transfer}')");

				// No ServerParameter is passed, so the transfer folder must come from option 5002
				// inserted above.
				Assert.True(new ExportKassenjournalDurchfuehrer().Exportiere(_Paket(2, "2024-03-31")));

				// Here the branch number in the name is 12.
				var zip = Assert.Single(Directory.GetFiles(transfer, "Kassenjournal.12.2.*.zip"));
				using (var archiv = ZipFile.OpenRead(zip))
				{
					// das Journal ist leer (alle Zeilen liegen in DSFinV-K-Abschluessen), die DSFinV-K-Dateien halten die Zeilen der Kasse
					Assert.Equal(DsFinVkTests._Dateien.OrderBy(d => d, StringComparer.Ordinal), archiv.Entries.Select(e => e.FullName).OrderBy(d => d, StringComparer.Ordinal));
					using (var leser = new StreamReader(archiv.GetEntry("lines.csv").Open()))
						Assert.Equal(3, leser.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
				}
			}
		}
	}
}
