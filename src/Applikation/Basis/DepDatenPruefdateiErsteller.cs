/*
 * Turns card data into a list of JSON text blocks by filling a template with key, hex serial and
 * certificate. Cards are processed in order, and a null card stops the run with false. Cards
 * without a hex serial are skipped, and identical blocks are kept once. Each block ends with "},",
 * and the last block loses that comma only after a fully successful run.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using JetBrains.Annotations;

namespace ElvoNex.Kasse
{
	public class DepDatenPruefdateiErsteller : IDepDatenPruefdateiErsteller
	{
		[NotNull]
		public List<string> PruefdateiListe { get; set; }

		public bool ErstelleFuer([NotNull] IList<Kaut> kartendaten)
		{
			PruefdateiListe = new List<string>();
			return kartendaten != null && _ErstellePruefdateienFuer(kartendaten);
		}
		private bool _ErstellePruefdateienFuer(IEnumerable<Kaut> kartendaten)
		{
			// All stops at the first card that returns false. Later cards are not processed, and
			// the list keeps what was built so far.
			var pruefdateiErstelltFuerAlleKarten = kartendaten.All(_ErstelleFuer);
			if (pruefdateiErstelltFuerAlleKarten) _EntferneLetztesKomma();
			return pruefdateiErstelltFuerAlleKarten;
		}

		private void _EntferneLetztesKomma()
		{
			if (!PruefdateiListe.Any())
				return;
			var erstellterInhalt = PruefdateiListe.Last();
			if (erstellterInhalt.EndsWith(","))
				PruefdateiListe[PruefdateiListe.IndexOf(erstellterInhalt)] = erstellterInhalt.Left(erstellterInhalt.Length - 1);
		}

		private bool _ErstelleFuer(Kaut karte)
		{
			if (_KarteIstUngueltig(karte))
				return false;
			if (_IstKarteOhneZertifikat(karte))
				return true;
			_ErstellePruefdateiAus(karte);
			return true;
		}

		private bool _KarteIstUngueltig(Kaut karte) => karte == null;
		private bool _IstKarteOhneZertifikat(Kaut karte) => string.IsNullOrEmpty(karte.kaut_certificate_serial_hex);

		private void _ErstellePruefdateiAus(Kaut kartendaten)
		{
			// Uses Replace instead of string.Format because the template's JSON braces would be
			// read as format items. {1} appears twice, and both places get the hex serial.
			var pruefdatei = _PruefdateiTemplate;
			pruefdatei = pruefdatei.Replace(_Base64AESKey, kartendaten.kaut_aes);
			pruefdatei = pruefdatei.Replace(_CertificatePublicKeyId, kartendaten.kaut_certificate_serial_hex);
			pruefdatei = pruefdatei.Replace(_SignatureCertificatePublicKey, kartendaten.kaut_certificate);
			// Two card entries with the same key, serial and certificate produce one block.
			if (!PruefdateiListe.Any(x => x.Equals(pruefdatei)))
				PruefdateiListe.Add(pruefdatei);
		}

		private const string _Base64AESKey = "{0}";
		private const string _CertificatePublicKeyId = "{1}";
		private const string _SignatureCertificatePublicKey = "{2}";
		private const string _PruefdateiTemplate =
			"{\r\n" +
			"  \"base64AESKey\": \"" + _Base64AESKey + "\",\r\n" +
			"  \"certificateOrPublicKeyMap\": {\r\n" +
			"    \"" + _CertificatePublicKeyId + "\": {\r\n" +
			"      \"id\": \"" + _CertificatePublicKeyId + "\",\r\n" +
			"      \"signatureDeviceType\": \"CERTIFICATE\",\r\n" +
			"      \"signatureCertificateOrPublicKey\": \"" + _SignatureCertificatePublicKey + "\"\r\n" +
			"    }\r\n" +
			"  }\r\n" +
			"},";
	}
}
