/*
 * Tests the DSFinV-K CSV writers and two helpers for checksums and encrypted comparison archives.
 * Each CSV test sets up a writer on its own temporary directory, writes rows, and closes it with
 * the fixed sequence in _SchliesseAb, then reads the finished file. The checksum tests compare
 * HashErzeuger outputs, and the archive test decodes MemoryZipper's Base64 result and opens it
 * with the password.
 */
using System;
using System.IO;
using System.Text;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Implementationen;
using ICSharpCode.SharpZipLib.Zip;
using Implementationen;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	public class CsvExportTests : IDisposable
	{
		private static readonly DateTime _Datum = new DateTime(2024, 3, 1, 18, 5, 9);
		/// <summary>
		/// Each test instance gets its own GUID-named directory, so tests never see each other's
		/// files.
		/// </summary>
		private readonly string _Exportverzeichnis = Path.Combine(Path.GetTempPath(), "ElvoNex.Tests." + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(_Exportverzeichnis))
				Directory.Delete(_Exportverzeichnis, true);
		}

		/// <summary>
		/// Order matters: pending rows are flushed before the empty-file check, and the move comes
		/// last, because the target file only appears once the move runs.
		/// </summary>
		private static void _SchliesseAb<T>(ElvoNex.Tools.CsvExport.ICsvExportSchreiber<T> schreiber)
		{
			schreiber.SchreibeVorhandeneRestzeilen();
			schreiber.SchreibeLeereDateiWennNichtVorhanden();
			schreiber.VerschiebeCsvExport();
		}

		[Fact]
		public void Zeilen_stehen_mit_Anfuehrungszeichen_Semikolon_und_Dezimaltrennzeichen_in_der_Datei()
		{
			var vat = new DsFinVkVatSchreiber();
			vat.InitialisiereCsvExport(_Exportverzeichnis, ",", Encoding.UTF8);
			// The embedded quotes are doubled to "Kasse ""1""", and the semicolon in UstBeschr
			// stays inside quotes.
			vat.SchreibeCsvZeile(new DsFinVkExportUst { KassenId = "Kasse \"1\"", Erstellungsdatum = _Datum, Keykast = 7, UstSchluessel = 1, UstSatz = 19m, UstBeschr = "Regelsatz; voll" });
			_SchliesseAb(vat);

			var belege = new DsFinVkItemamountsSchreiber();
			belege.InitialisiereCsvExport(_Exportverzeichnis, ",", Encoding.UTF8);
			belege.SchreibeCsvZeile(new DsFinVkExportBeleg { KassenId = "K1", Datum = _Datum, Keykast = 7, BonNr = "42", BonPos = 1, UstId = 1, Basispreis = 10m, BasispreisNetto = 8.40m, VkAkt = 9m, PosRabatt = 1m, PosRabattNetto = 0.84m });
			_SchliesseAb(belege);

			// die Satzersteller der DSFinV-K-Dateien legen den Punkt fest, auch wenn der Export ein Komma vorgibt.
			Assert.Equal("\"Kasse \"\"1\"\"\";\"2024-03-01T18:05:09\";7;1;19.00;\"Regelsatz; voll\"\r\n",
				File.ReadAllText(Path.Combine(_Exportverzeichnis, "vat.csv")));
			// The third amount is gross minus net (10.00 - 8.40 = 1.60). The discount row is
			// negated: PosRabatt 1 and PosRabattNetto 0.84 give -1.00, -0.84 and -0.16.
			Assert.Equal("\"K1\";\"2024-03-01T18:05:09\";7;\"42\";\"1\";\"base_amount\";1;10.00;8.40;1.60\r\n"
				+ "\"K1\";\"2024-03-01T18:05:09\";7;\"42\";\"1\";\"discount\";1;-1.00;-0.84;-0.16\r\n",
				File.ReadAllText(Path.Combine(_Exportverzeichnis, "itemamounts.csv")));
			// The file starts directly with a quote, so no byte-order mark comes before the
			// content even with Encoding.UTF8.
			Assert.Equal((byte)'"', File.ReadAllBytes(Path.Combine(_Exportverzeichnis, "vat.csv"))[0]);
		}

		[Fact]
		public void Die_Datei_entsteht_im_Temp_Verzeichnis_und_wird_erst_am_Ende_an_ihren_Platz_verschoben()
		{
			string ziel = Path.Combine(_Exportverzeichnis, "vat.csv");
			var vat = new DsFinVkVatSchreiber();
			vat.InitialisiereCsvExport(_Exportverzeichnis, ".", Encoding.UTF8);
			vat.SchreibeCsvZeile(new DsFinVkExportUst { KassenId = "K1", Erstellungsdatum = _Datum, Keykast = 7, UstSchluessel = 2, UstSatz = 7m, UstBeschr = "ermaessigt" });
			vat.SchreibeVorhandeneRestzeilen();
			vat.SchreibeLeereDateiWennNichtVorhanden();

			Assert.False(File.Exists(ziel));

			vat.VerschiebeCsvExport();

			Assert.Equal("\"K1\";\"2024-03-01T18:05:09\";7;2;7.00;\"ermaessigt\"\r\n", File.ReadAllText(ziel));
			// Only vat.csv remains, so no working file is left in the export directory.
			Assert.Single(Directory.GetFiles(_Exportverzeichnis));
		}

		[Fact]
		public void Ohne_Zeile_entsteht_eine_leere_Datei()
		{
			var belege = new DsFinVkItemamountsSchreiber();
			belege.InitialisiereCsvExport(_Exportverzeichnis, ",", Encoding.UTF8);
			// A position whose base price and current price are both zero produces no line, so the
			// file exists with length 0.
			belege.SchreibeCsvZeile(new DsFinVkExportBeleg { KassenId = "K1", Datum = _Datum, BonPos = 1, Basispreis = 0m, VkAkt = 0m });
			_SchliesseAb(belege);

			Assert.Equal(0, new FileInfo(Path.Combine(_Exportverzeichnis, "itemamounts.csv")).Length);
		}
	}

	public class PruefsummenTests
	{
		[Fact]
		public void Die_Pruefsumme_ist_fest_und_aendert_sich_mit_Text_und_Schluessel()
		{
			var hash = new HashErzeuger();
			string pruefsumme = hash.ErzeugeFuer("id: 5;mandant: 1;", "geheim");

			Assert.Equal(pruefsumme, hash.ErzeugeFuer("id: 5;mandant: 1;", "geheim"));
			Assert.NotEqual(pruefsumme, hash.ErzeugeFuer("id: 6;mandant: 1;", "geheim"));
			Assert.NotEqual(pruefsumme, hash.ErzeugeFuer("id: 5;mandant: 1;", "anders"));
			Assert.InRange(pruefsumme.Length, 1, 254);
		}

		[Fact]
		public void Der_Vergleich_oeffnet_sich_nur_mit_dem_Schluessel()
		{
			string vergleich = new MemoryZipper().Zippe("geheim", "id: 5;\"pruefsumme\";");

			// Zippe returns a zip archive as Base64. Its first entry is encrypted and only reads
			// back as the original UTF-8 text after the password is set.
			using (var zip = new ZipFile(new MemoryStream(Convert.FromBase64String(vergleich))))
			{
				ZipEntry eintrag = zip[0];
				Assert.True(eintrag.IsCrypted);
				zip.Password = "geheim";
				using (var leser = new StreamReader(zip.GetInputStream(eintrag), Encoding.UTF8))
					Assert.Equal("id: 5;\"pruefsumme\";", leser.ReadToEnd());
			}
		}
	}
}
