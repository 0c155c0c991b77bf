using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace Implementationen
{
	/// <summary>
	/// Packt den Inhalt (UTF-8) als einzigen Eintrag in ein Zip im Speicher, mit dem Schluessel als Kennwort
	/// (AES-256), und gibt das Zip als Base64-Text zurueck.
	/// </summary>
	public class MemoryZipper : IMemoryZipper
	{
		private const string _Eintragsname = "vergleich.txt";

		public string Zippe(string schluessel, string inhalt)
		{
			byte[] daten = Encoding.UTF8.GetBytes(inhalt ?? string.Empty);

			using (var speicher = new MemoryStream())
			{
				using (var zip = new ZipOutputStream(speicher) { IsStreamOwner = false })
				{
					var eintrag = new ZipEntry(_Eintragsname);

					if (!string.IsNullOrEmpty(schluessel))
					{
						zip.Password = schluessel;
						eintrag.AESKeySize = 256;
					}

					zip.PutNextEntry(eintrag);
					zip.Write(daten, 0, daten.Length);
					zip.CloseEntry();
				}

				return Convert.ToBase64String(speicher.ToArray());
			}
		}
	}
}
