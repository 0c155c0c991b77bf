/*
 * Turns uploaded images into receipt-printer bitmaps and preview PNGs. For the printer, the
 * decoded image is drawn onto a white canvas at most 512 pixels wide, then each pixel is
 * thresholded and packed into a hand-built 1-bit BMP. The preview only re-encodes the image as PNG
 * and returns it in Base64.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace ElvoNex.Tools
{
	/// <summary>
	/// Bilder fuer den Bondrucker: das hochgeladene Bild wird auf hoechstens 512 Punkte Breite verkleinert,
	/// auf weissen Grund gelegt und als einfarbige Bitmap (BMP, 1 Bit je Punkt, Schwelle mittlere Helligkeit)
	/// ausgegeben. Das Format erkennt der Konverter am Inhalt, nicht an der Dateiendung.
	/// </summary>
	public class BildKonverter : IBildKonverter
	{
		private const int _MaxBreite = 512;
		private const int _Helligkeitsschwelle = 128;
		/// <summary>
		/// 14-byte file header, 40-byte info header and a two-entry palette of 4 bytes each.
		/// </summary>
		private const int _KopfLaenge = 14 + 40 + 8;

		public byte[] KonvertiereBildFuerBondrucker(byte[] daten, string dateiendung)
		{
			using (var quelle = new MemoryStream(daten))
			using (Image bild = Image.FromStream(quelle))
			using (Bitmap skaliert = _SkaliereAufWeissemGrund(bild))
			{
				return _AlsEinfarbigeBmp(skaliert);
			}
		}

		public string KonvertiereBildFuerVorschau(byte[] daten)
		{
			using (var quelle = new MemoryStream(daten))
			using (Image bild = Image.FromStream(quelle))
			using (var ziel = new MemoryStream())
			{
				bild.Save(ziel, ImageFormat.Png);
				return Convert.ToBase64String(ziel.ToArray());
			}
		}

		private static Bitmap _SkaliereAufWeissemGrund(Image bild)
		{
			int breite = Math.Min(bild.Width, _MaxBreite);
			// Keeps the aspect ratio, so 1024×300 becomes 512×150. Narrower images keep their
			// size, and the height never drops below 1.
			int hoehe = Math.Max(1, (int)Math.Round(bild.Height * (double)breite / bild.Width));
			var ergebnis = new Bitmap(breite, hoehe, PixelFormat.Format32bppArgb);

			using (Graphics grafik = Graphics.FromImage(ergebnis))
			{
				// White first, so transparent areas come out white after thresholding.
				grafik.Clear(Color.White);
				grafik.InterpolationMode = InterpolationMode.HighQualityBicubic;
				grafik.DrawImage(bild, 0, 0, breite, hoehe);
			}

			return ergebnis;
		}

		private static byte[] _AlsEinfarbigeBmp(Bitmap bild)
		{
			// Rows are padded to whole 4-byte units: a width of 100 needs 13 bytes and gets 16.
			int zeilenLaenge = (bild.Width + 31) / 32 * 4;
			int datenLaenge = zeilenLaenge * bild.Height;

			using (var ziel = new MemoryStream())
			using (var schreiber = new BinaryWriter(ziel))
			{
				schreiber.Write((byte)'B');
				schreiber.Write((byte)'M');
				schreiber.Write(_KopfLaenge + datenLaenge);
				schreiber.Write(0);
				schreiber.Write(_KopfLaenge);

				schreiber.Write(40);
				schreiber.Write(bild.Width);
				schreiber.Write(bild.Height);
				schreiber.Write((short)1);
				schreiber.Write((short)1);
				schreiber.Write(0);
				schreiber.Write(datenLaenge);
				schreiber.Write(0);
				schreiber.Write(0);
				schreiber.Write(2);
				schreiber.Write(2);

				schreiber.Write(0x00000000);
				schreiber.Write(0x00FFFFFF);

				// BMP rows are stored bottom-up, so the last image row is written first.
				for (int y = bild.Height - 1; y >= 0; y--)
				{
					var zeile = new byte[zeilenLaenge];

					for (int x = 0; x < bild.Width; x++)
					{
						Color punkt = bild.GetPixel(x, y);
						// Integer luma with weights 0.299, 0.587 and 0.114. A value of 128 or more
						// sets the bit, which selects palette entry 1, white.
						int helligkeit = (punkt.R * 299 + punkt.G * 587 + punkt.B * 114) / 1000;

						if (helligkeit >= _Helligkeitsschwelle)
						{
							zeile[x / 8] |= (byte)(0x80 >> (x % 8));
						}
					}

					schreiber.Write(zeile);
				}

				schreiber.Flush();
				return ziel.ToArray();
			}
		}
	}
}
