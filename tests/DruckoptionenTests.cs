using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	public class DruckoptionenTests
	{
		private static readonly ServerParameter _Server = new ServerParameter { Mandant = 1, UserId = "test", Sprache = "DE" };

		private const string _Filiale = @"INSERT INTO dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_firma, fili_bez, fili_strasse, fili_plz, fili_ort, fili_ustid)
VALUES (1, 7, 12, 'Muster Moden GmbH', 'Filiale Mitte', 'Hauptstr. 1', '12345', 'Musterstadt', 'DE123456789')";

		private static Druo _Druo(int drnummer = 0, string drname = "Kassenbon")
		{
			return new Druo { druo_mandant = 1, druo_key_fili = 7, druo_kasse = 2, drnummer = drnummer, drname = drname };
		}

		private static byte[] _Png(int breite, int hoehe)
		{
			using (var bild = new Bitmap(breite, hoehe))
			using (var grafik = Graphics.FromImage(bild))
			using (var daten = new MemoryStream())
			{
				grafik.Clear(Color.White);
				grafik.FillRectangle(Brushes.Black, 0, 0, breite / 2, hoehe);
				bild.Save(daten, ImageFormat.Png);
				return daten.ToArray();
			}
		}

		private static string _Logo(string kassenordner, string name)
		{
			return Path.Combine("Kassenlogos", kassenordner, name);
		}

		[Fact]
		public void Druckoptionen_werden_gespeichert_mit_den_Stammdaten_der_Filiale_vorgeschaut_und_geprueft()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus(_Filiale);
				var dienst = new DruoImplementation();
				var druo = _Druo();
				druo.bk1 = "[Unternehmen]"; druo.bk1a = 3;
				druo.bk2 = "[Standort] - [Strasse] - [Ort] - Willkommen"; druo.bk2a = 1; druo.bk2v = 1;
				druo.bk3 = "Tel. 01234/5678"; druo.bk3a = 2;
				druo.bs1 = "Vielen Dank!"; druo.druo_editdat = new DateTime(2024, 3, 1); druo.Status = ElementStatus.Neu;

				Assert.False(dienst.Speichere(_Server, druo).HatFehler());
				var gelesen = Assert.Single(dienst.HoleAlleFuerFilter(_Server, new List<Filterkriterium>()));

				Assert.Equal(new[]
				{
					"            Muster Moden GmbH             ",
					"Filiale Mitte - Hauptstr. 1 - 12345 Muster",
					"",
					"                           Tel. 01234/5678",
					"",
					""
				}, dienst.ErstelleVorschauFuerBonkopf(_Server, gelesen, 42));
				Assert.Equal(new[]
				{
					"Druckoption Kassenbon: Folgende Textbausteine werden nicht verwendet: [UstId]",
					"Druckoption Kassenbon: Folgende Zeilen im Bonkopf sind breiter als 42 Zeichen: 2"
				}, dienst.PruefeBon(_Server, new ObservableCollection<Druo> { gelesen }, false, 42));
			}
		}

		[Fact]
		public void Textbausteine_werden_aus_den_Stammdaten_ersetzt_und_fallen_ohne_Filiale_weg()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus(_Filiale);
				var dienst = new DruoImplementation();
				var druo = _Druo();
				druo.bs1 = " [UstId] / [Ort] "; druo.bs1a = 1;
				druo.bs2 = "USt-IdNr. [UstId]";

				var vorschau = dienst.ErstelleVorschauFuerBonfuss(_Server, druo, 42);
				druo.druo_key_fili = 8;
				var ohneFiliale = dienst.ErstelleVorschauFuerBonfuss(_Server, druo, 42);

				Assert.Equal("DE123456789 / 12345 Musterstadt           ", vorschau[0]);
				Assert.Equal("USt-IdNr. DE123456789", vorschau[1]);
				Assert.Equal("/", ohneFiliale[0].Trim());
				Assert.Equal("USt-IdNr.", ohneFiliale[1]);
			}
		}

		[Fact]
		public void Die_Breite_misst_den_aufgeloesten_Text_doppelt_breite_Zeilen_doppelt_und_nennt_jede_zu_breite_Zeile()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus(_Filiale);
				var dienst = new DruoImplementation();
				var druo = _Druo();
				druo.bk1 = "[Unternehmen] [Standort] [Strasse]";
				druo.bk2 = new string('x', 42);
				druo.bk4 = "Herzlich willkommen!!!"; druo.bk4d = true;
				druo.bs3 = new string('y', 43);
				druo.bs1 = "[Ort] [UstId]";

				Assert.False(dienst.PruefeBreiteBonkopf(_Server, druo, 42));
				Assert.False(dienst.PruefeBreiteBonfuss(_Server, druo, 42));
				Assert.True(dienst.PruefeBreiteBonfuss(_Server, druo, 43));
				Assert.Equal(new[]
				{
					"Druckoption Kassenbon: Folgende Zeilen im Bonkopf sind breiter als 42 Zeichen: 1, 4",
					"Druckoption Kassenbon: Folgende Zeilen im Bonfuß sind breiter als 42 Zeichen: 3"
				}, dienst.PruefeBon(_Server, new ObservableCollection<Druo> { druo }, false, 0));
			}
		}

		[Fact]
		public void Nicht_verwendete_Textbausteine_werden_alle_genannt_Bausteine_im_Bonfuss_zaehlen_mit()
		{
			var dienst = new DruoImplementation();
			var druo = _Druo();
			druo.bk3 = "[Unternehmen]";
			druo.bs5 = "[UstId]";

			Assert.False(dienst.WerdenAlleTextbausteineVerwendet(_Server, druo));
			Assert.Equal("Druckoption Kassenbon: Folgende Textbausteine werden nicht verwendet: [Standort], [Strasse], [Ort]",
				dienst.FehlerNichtVerwendeteTextbausteine);

			druo.bk1 = "[Standort] [Strasse]";
			druo.bs1 = "[Ort]";
			Assert.True(dienst.WerdenAlleTextbausteineVerwendet(_Server, druo));
		}

		[Fact]
		public void PruefeBon_prueft_ohne_Retoure_nur_Druckoption_0_und_mit_Retoure_auch_27_und_28()
		{
			using (new TestDatenbank())
			{
				var dienst = new DruoImplementation();
				var liste = new ObservableCollection<Druo> { _Druo(0, "Bon"), _Druo(27, "Retoure"), _Druo(28, "Umtausch"), _Druo(5, "Lieferschein") };

				var ohneRetoure = dienst.PruefeBon(_Server, liste, false, 42);
				var mitRetoure = dienst.PruefeBon(_Server, liste, true, 42);

				Assert.Equal(new[] { "Druckoption Bon" }, ohneRetoure.Select(m => m.Split(':')[0]));
				Assert.Equal(new[] { "Druckoption Bon", "Druckoption Retoure", "Druckoption Umtausch" }, mitRetoure.Select(m => m.Split(':')[0]));
			}
		}

		[Fact]
		public void Bonlogos_werden_als_BMP_geschrieben_auf_eine_zweite_Kasse_kopiert_vorgeschaut_und_geloescht()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus($"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_userid, opti_pcname, opti_wert) VALUES (1, 5003, 0, '', '{db.Ordner}')");
				var schreiber = new DruoGrafikdateiSchreiber();
				var kasse2 = new Kass { fili_fili = 12, kass_kasse = 2 };
				var kasse3 = new Kass { fili_fili = 12, kass_kasse = 3 };
				var druo = _Druo();
				druo.bkgrafik = _Logo("K00012002", "kopf.bmp"); druo.BonKopfGrafik = _Png(600, 100);
				druo.bsgrafik = _Logo("K00012002", "fuss.bmp"); druo.BonFussGrafik = _Png(200, 50);
				var ziel = _Druo();
				ziel.druo_kasse = 3;

				Assert.False(schreiber.SchreibeBonGrafiken(_Server, new List<Druo> { druo }, kasse2).HatFehler());
				var kopf = File.ReadAllBytes(Path.Combine(db.Ordner, druo.bkgrafik));
				Assert.Equal("BM", "" + (char)kopf[0] + (char)kopf[1]);
				Assert.Equal(512, BitConverter.ToInt32(kopf, 18));
				Assert.Equal(1, BitConverter.ToInt16(kopf, 28));
				Assert.True(File.Exists(Path.Combine(db.Ordner, druo.bsgrafik)));

				Assert.False(schreiber.KopiereBonGrafiken(_Server, kasse2, kasse3, druo, ziel).HatFehler());
				Assert.Equal(_Logo("K00012003", "kopf.bmp"), ziel.bkgrafik);
				Assert.Equal(kopf, File.ReadAllBytes(Path.Combine(db.Ordner, ziel.bkgrafik)));
				Assert.True(File.Exists(Path.Combine(db.Ordner, ziel.bsgrafik)));

				druo.Status = ElementStatus.Unveraendert;
				using (var vorschau = Image.FromStream(new MemoryStream(Convert.FromBase64String(schreiber.VorschauBonGrafik(_Server, druo, true)))))
					Assert.Equal(512, vorschau.Width);
				druo.Status = ElementStatus.Geaendert;
				using (var vorschau = Image.FromStream(new MemoryStream(Convert.FromBase64String(schreiber.VorschauBonGrafik(_Server, druo, false)))))
					Assert.Equal(200, vorschau.Width);

				Assert.False(schreiber.LoescheBonGrafiken(_Server, kasse2).HatFehler());
				Assert.False(Directory.Exists(Path.Combine(db.Ordner, "Kassenlogos", "K00012002")));
				Assert.True(File.Exists(Path.Combine(db.Ordner, ziel.bkgrafik)));
			}
		}

		[Fact]
		public void Ein_Logo_allein_wird_geschrieben_und_mit_LOESCHEN_entfernt_das_letzte_samt_Verzeichnis()
		{
			using (var db = new TestDatenbank())
			{
				db.FuehreAus($"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_userid, opti_pcname, opti_wert) VALUES (1, 5003, 0, '', '{db.Ordner}')");
				var schreiber = new DruoGrafikdateiSchreiber();
				var kasse = new Kass { fili_fili = 12, kass_kasse = 2 };
				var nurKopf = _Druo();
				nurKopf.bkgrafik = _Logo("K00012002", "kopf.bmp"); nurKopf.BonKopfGrafik = _Png(100, 20);
				var nurFuss = _Druo();
				nurFuss.bsgrafik = _Logo("K00012002", "fuss.bmp"); nurFuss.BonFussGrafik = _Png(100, 20);

				Assert.False(schreiber.SchreibeBonGrafiken(_Server, new List<Druo> { nurKopf, nurFuss }, kasse).HatFehler());
				Assert.True(File.Exists(Path.Combine(db.Ordner, nurKopf.bkgrafik)));

				var loeschen = _Druo();
				loeschen.bkgrafik = _Logo("K00012002", "kopf.bmp") + " [LOESCHEN]";
				loeschen.bsgrafik = _Logo("K00012002", "fuss.bmp");
				schreiber.SchreibeBonGrafiken(_Server, new List<Druo> { loeschen }, kasse);
				Assert.False(File.Exists(Path.Combine(db.Ordner, nurKopf.bkgrafik)));
				Assert.True(File.Exists(Path.Combine(db.Ordner, nurFuss.bsgrafik)));

				loeschen.bsgrafik += " [LOESCHEN]";
				schreiber.SchreibeBonGrafiken(_Server, new List<Druo> { loeschen }, kasse);
				Assert.False(Directory.Exists(Path.Combine(db.Ordner, "Kassenlogos", "K00012002")));
			}
		}

		[Fact]
		public void Pfade_ausserhalb_des_Basispfads_und_fehlende_Quelldateien_werden_gemeldet()
		{
			using (var db = new TestDatenbank())
			{
				var basis = Path.Combine(db.Ordner, "ipos");
				db.FuehreAus($"INSERT INTO dbo.opti (opti_mandant, opti_option, opti_userid, opti_pcname, opti_wert) VALUES (1, 5003, 0, '', '{basis}')");
				var schreiber = new DruoGrafikdateiSchreiber();
				var kasse2 = new Kass { fili_fili = 12, kass_kasse = 2 };
				var druo = _Druo();
				druo.bkgrafik = Path.Combine("..", "kopf.bmp"); druo.BonKopfGrafik = _Png(100, 20);
				var quelle = _Druo();
				quelle.bkgrafik = _Logo("K00012002", "kopf.bmp");
				var ziel = _Druo();

				Assert.Equal("Vorgang Kassenbon: Die Grafik für den Bonkopf wurde nicht gespeichert.",
					schreiber.SchreibeBonGrafiken(_Server, new List<Druo> { druo }, kasse2).ToString());
				Assert.False(File.Exists(Path.Combine(db.Ordner, "kopf.bmp")));
				Assert.Equal("Die Quelldatei " + Path.Combine(basis, quelle.bkgrafik) + " existiert nicht.",
					schreiber.KopiereBonGrafiken(_Server, kasse2, new Kass { fili_fili = 12, kass_kasse = 3 }, quelle, ziel).ToString());
				Assert.Equal(string.Empty, ziel.bkgrafik);
			}
		}
	}
}
