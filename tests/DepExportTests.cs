using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	/// <summary>
	/// DEP-Export (Oesterreich) und Kennzeichen der Quartalssicherung, wie die Kasse sie aufruft.
	/// Register: Mandant 1, Filiale 10, Kasse 2; Belege im Februar und Maerz 2024, Startbeleg ST, Monatsbelege
	/// M_2024_02 und M_2024_03, ein Beleg im April; Karte 1 signiert die Belege 1-4, Karte 2 die Belege 5-8.
	/// </summary>
	public class DepExportTests
	{
		private static readonly string[] _Belege =
		{
			"1, 100, 1, 'ST', '2024-02-01 08:00:00'", "2, 100, 1, 'N', '2024-02-10 10:00:00'", "3, 100, 1, 'N', '2024-02-20 11:00:00'",
			"4, 100, 1, 'M_2024_02', '2024-02-29 23:59:00'", "5, 101, 2, 'N', '2024-03-05 09:00:00'", "6, 101, 2, 'N', '2024-03-15 09:30:00'",
			"7, 101, 2, 'M_2024_03', '2024-03-31 23:59:00'", "8, 101, 2, 'N', '2024-04-02 10:00:00'"
		};

		private static void _LegeBelegeAn(TestDatenbank db, params int[] karten)
		{
			var sql = new StringBuilder();
			foreach (var beleg in _Belege)
			{
				var w = beleg.Split(',').Select(x => x.Trim()).ToArray();
				sql.Append($"INSERT INTO dbo.kabs (kabs_mandant, kabs_key_fili, kabs_kasse, kabs_key_kast, kabs_bonnr, kabs_id, kabs_karte, kabs_signatur, kabs_anlagedatum, kabs_storniert, kabs_typ) VALUES (1, 10, 2, {w[1]}, {w[0]}, {w[0]}, {w[2]}, 'SIG-{w[0]}', {w[4]}, 0, {w[3]});\n");
				sql.Append($"INSERT INTO dbo.kajo (Id, Mandant, KeyFili, Filiale, Kasse, KeyKast, LfdNr, BonPos, BonNr, Kennzeichen, Datum, Bonendsumme) VALUES ({w[0]}, 1, 10, 10, 2, {w[1]}, {w[0]}, 1, '{w[0]}', 'B', {w[4]}, {w[0]}.5);\n");
			}
			sql.Append("INSERT INTO dbo.kdep (kdep_mandant, kdep_key_fili, kdep_kasse, kdep_key_kast, kdep_bonnr, kdep_bonpos, kdep_id, kdep_anr, kdep_modell, kdep_lianr, kdep_groesse, kdep_menge) VALUES (1, 10, 2, 100, 2, 1, 2, 'A-100', 'Hemd', 'L-1', 'XL', 2);\n");
			sql.Append("INSERT INTO dbo.kdep (kdep_mandant, kdep_key_fili, kdep_kasse, kdep_key_kast, kdep_bonnr, kdep_bonpos, kdep_id, kdep_anr, kdep_modell, kdep_lianr, kdep_groesse, kdep_menge) VALUES (1, 10, 2, 100, 2, 2, 2, 'A-200', 'Hose', 'L-2', '48', 1);\n");
			sql.Append("INSERT INTO dbo.kdep (kdep_mandant, kdep_key_fili, kdep_kasse, kdep_key_kast, kdep_bonnr, kdep_bonpos, kdep_id, kdep_anr, kdep_modell, kdep_lianr, kdep_groesse, kdep_menge) VALUES (1, 10, 2, 101, 5, 1, 5, 'A-300', 'Jacke', 'L-3', 'M', 1);\n");
			foreach (var karte in karten)
				sql.Append($"INSERT INTO dbo.kaut (kaut_mandant, kaut_key_fili, kaut_kasse, kaut_karte, kaut_certificate_serial, kaut_certificate_serial_hex, kaut_certificate, kaut_issuer_certificate, kaut_aes) VALUES (1, 10, 2, {karte}, '{karte}{karte}{karte}', 'HEX{karte}', 'CERT-{karte}', 'ISSUER-{karte}', 'AES');\n");
			sql.Append("INSERT INTO dbo.opti (opti_mandant, opti_option, opti_userid, opti_pcname, opti_wert) VALUES (1, 2003, 0, '', '2023.4');\n");
			sql.Append("INSERT INTO dbo.opti (opti_mandant, opti_option, opti_userid, opti_pcname, opti_wert) VALUES (1, 2004, 0, '', '.')");
			db.FuehreAus(sql.ToString());
		}

		/// <summary>Liest den DEP-Export als JSON (wirft bei ungueltigem JSON).</summary>
		private static XElement _LiesJson(string json)
		{
			using (var leser = JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(json), XmlDictionaryReaderQuotas.Max))
				return XElement.Load(leser);
		}

		[Fact]
		public void Zeitraum_mit_Verkaufsdaten_ergibt_DEP_Json_je_Zertifikat_Container_und_Journal()
		{
			using (var db = new TestDatenbank())
			{
				_LegeBelegeAn(db, 1, 2);

				var daten = new DepDatenErmittler().ErmittleFuerZeitraumMitVerkaufsdaten(1, 10, 2, new DateTime(2024, 2, 1), new DateTime(2024, 3, 31));
				var export = new DepDatenExportErsteller();
				Assert.True(export.ErstelleMitVerkaufsdatenFuer(daten), export.Fehler.ToString());

				var gruppen = _LiesJson(export.DepExport).Element("Belege-Gruppe").Elements().ToList();
				Assert.Equal(new[] { "111: SIG-1 SIG-2 SIG-3 SIG-4", "222: SIG-5 SIG-6" },
					gruppen.Select(g => g.Element("Signaturzertifikat").Value + ": " + string.Join(" ", g.Element("Belege-kompakt").Elements().Select(s => s.Value))));
				Assert.Equal(new[] { "ISSUER-1", "ISSUER-2" }, gruppen.Select(g => g.Element("Zertifizierungsstellen").Elements().Single().Value));
				Assert.Equal(new[] { "SIG-1:", "SIG-2: A-100 Hemd L-1 XL 2, A-200 Hose L-2 48 1", "SIG-3:", "SIG-4:", "SIG-5: A-300 Jacke L-3 M 1", "SIG-6:" },
					gruppen.SelectMany(g => g.Element("Belege-komplett").Elements()).Select(b => b.Element("Signatur").Value + ":"
						+ string.Join(",", b.Element("Positionen").Elements().Select(p => " " + string.Join(" ", p.Elements().Select(f => f.Value))))));

				Assert.True(new DepDatenPruefdateiSchreiber().SchreibeFuer(daten, db.Ordner));
				var container = File.ReadAllText(Directory.GetFiles(db.Ordner, "cryptographicMaterialContainer.*.json").Single());
				Assert.Contains("\"id\": \"HEX1\"", container);
				Assert.Contains("\"signatureCertificateOrPublicKey\": \"CERT-2\"", container);

				var journal = new DepKassenjournalErsteller();
				var datei = Path.Combine(db.Ordner, "journal.csv");
				Assert.True(journal.Erstelle(new ServerParameter(), datei, daten), journal.Fehler.ToString());
				var zeilen = File.ReadAllLines(datei, Encoding.Default);
				Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, zeilen.Skip(1).Where(z => !z.StartsWith(";")).Select(z => z.Split(';')[0]));
				Assert.Contains(zeilen, z => z.StartsWith("6;") && z.Contains(";6.50;"));
				Assert.Contains(zeilen, z => z.EndsWith("Anzahl Zeilen: 6"));
			}
		}

		[Fact]
		public void Erste_Karte_ohne_Zertifikat_und_Anfuehrungszeichen_im_Modell_ergeben_gueltiges_DEP_Json()
		{
			using (var db = new TestDatenbank())
			{
				_LegeBelegeAn(db, 1, 2);
				db.FuehreAus("UPDATE dbo.kaut SET kaut_certificate_serial = '' WHERE kaut_karte = 1;\nUPDATE dbo.kdep SET kdep_modell = 'Hemd \"Slim\" \\ 2' WHERE kdep_anr = 'A-100'");

				var daten = new DepDatenErmittler().ErmittleFuerZeitraumMitVerkaufsdaten(1, 10, 2, new DateTime(2024, 2, 1), new DateTime(2024, 3, 31));
				var export = new DepDatenExportErsteller();
				Assert.True(export.ErstelleMitVerkaufsdatenFuer(daten), export.Fehler.ToString());

				var gruppen = _LiesJson(export.DepExport).Element("Belege-Gruppe").Elements().ToList();
				Assert.Equal(new[] { ": SIG-1 SIG-2 SIG-3 SIG-4", "222: SIG-5 SIG-6" },
					gruppen.Select(g => g.Element("Signaturzertifikat").Value + ": " + string.Join(" ", g.Element("Belege-kompakt").Elements().Select(s => s.Value))));
				Assert.Equal("Hemd \"Slim\" \\ 2", gruppen[0].Descendants("Modell").First().Value);
			}
		}

		[Fact]
		public void Quartalssicherung_reicht_vom_Startbeleg_bis_zum_Monatsbeleg_des_Quartals_und_setzt_Option_2003()
		{
			using (var db = new TestDatenbank())
			{
				_LegeBelegeAn(db, 1, 2);

				var daten = new DepDatenErmittler().ErmittleFuerQuartalssicherung(1, 10, 2, new DateTime(2024, 4, 5));

				Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, daten.BonSignaturen.Select(k => k.kabs_id).OrderBy(i => i));
				Assert.Equal(new[] { 1, 2 }, daten.Kartendaten.Select(k => k.kaut_karte).OrderBy(i => i));
				Assert.True(new DepKennzeichenAktualisierer().AktualisiereFuer(daten));
				Assert.Equal("2024.1", db.Wert("SELECT opti_wert FROM dbo.opti WHERE opti_mandant = 1 AND opti_option = 2003"));
			}
		}

		[Fact]
		public void Fehlt_die_Karte_einer_Signatur_liefert_der_Export_einen_Fehler()
		{
			using (var db = new TestDatenbank())
			{
				_LegeBelegeAn(db, 1);

				var daten = new DepDatenErmittler().ErmittleFuerZeitraum(1, 10, 2, new DateTime(2024, 2, 1), new DateTime(2024, 3, 31));
				var export = new DepDatenExportErsteller();

				Assert.False(export.ErstelleFuer(daten));
				Assert.True(export.Fehler.HatFehler());
				Assert.Equal(string.Empty, export.DepExport);
			}
		}

		[Fact]
		public void Zeitraum_ohne_Belege_liefert_leere_Daten_und_keine_Dateien()
		{
			using (var db = new TestDatenbank())
			{
				_LegeBelegeAn(db, 1, 2);

				var daten = new DepDatenErmittler().ErmittleFuerZeitraum(1, 10, 2, new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
				var export = new DepDatenExportErsteller();
				var journal = new DepKassenjournalErsteller();

				Assert.Empty(daten.BonSignaturen);
				Assert.Empty(daten.Kartendaten);
				Assert.False(export.ErstelleFuer(daten));
				Assert.Contains("unvollständig", export.Fehler.ToString());
				Assert.False(new DepDatenPruefdateiSchreiber().SchreibeFuer(daten, db.Ordner));
				Assert.False(journal.Erstelle(new ServerParameter(), Path.Combine(db.Ordner, "journal.csv"), daten));
				Assert.Contains("unvollständig", journal.Fehler.ToString());
				Assert.Empty(Directory.GetFiles(db.Ordner, "*.json").Concat(Directory.GetFiles(db.Ordner, "*.csv")));
			}
		}
	}
}
