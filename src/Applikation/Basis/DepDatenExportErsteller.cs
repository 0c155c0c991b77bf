/*
 * Builds a hand-written JSON text of signed receipts in DepExport, with the receipts grouped by
 * the certificate serial of the card that signed them. A public entry clears the previous result
 * and sets the sales-data flag. The completeness check stores the input in _Daten, and every later
 * step reads from there. Cards without a serial then take the serial of the card before them.
 * Next, signatures sorted by kabs_id are split into runs that share a certificate, and each run
 * becomes one object in "Belege-Gruppe". Any failure leaves DepExport empty, sets Fehler and
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using JetBrains.Annotations;

namespace ElvoNex.Kasse
{
	public class DepDatenExportErsteller : IDepDatenExportErsteller
	{
		/// <summary>
		/// Assigned as a side effect of _DepDatenSindUnvollstaendig. All later steps read it, so
		/// that check must run first.
		/// </summary>
		[NotNull]
		private DepDaten _Daten;
		[NotNull]
		private bool _ExportiereMitVerkaufsdaten;
		[NotNull]
		private StringBuilder _DepExportStringBuilder;
		[NotNull]
		private string _DepExport;
		[CanBeNull]
		private FehlerObjekt _Fehler;

		[NotNull]
		public string DepExport
		{
			get => _DepExport;
			set => _DepExport = value;
		}
		[NotNull]
		public FehlerObjekt Fehler
		{
			// Creates an empty FehlerObjekt on first read, so callers never get null. A failed run
			// replaces it with one that carries the message.
			get => _Fehler ?? (_Fehler = new FehlerObjekt());
			set => _Fehler = value;
		}

		public bool ErstelleFuer(DepDaten daten) => _ErstelleFuer(daten);
		public bool ErstelleMitVerkaufsdatenFuer(DepDaten daten) => _ErstelleFuer(daten, true);
		/// <summary>
		/// Resetting _DepExport first means a failed call leaves an empty string, not the previous
		/// export. Any exception during the build becomes a Fehler with its message and a false
		/// result. One example is a signature whose card is not in Kartendaten.
		/// </summary>
		private bool _ErstelleFuer(DepDaten daten, bool mitVerkaufsdaten = false)
		{
			_DepExport = string.Empty;
			_ExportiereMitVerkaufsdaten = mitVerkaufsdaten;
			try
			{
				return _ErstelleExportFuer(daten);
			}
			catch (Exception ausnahme)
			{
				_Fehler = new FehlerObjekt(ausnahme.Message);
				return false;
			}
		}

		private bool _ErstelleExportFuer(DepDaten daten)
		{
			// Null data, or a card list or signature list that is null or empty, ends the call
			// with false and a fixed message before any text is built.
			if (_DepDatenSindUnvollstaendig(daten))
			{
				_Fehler = new FehlerObjekt("DepDatenExportErsteller: Die Daten sind unvollständig.");
				return false;
			}
			_DepExportStringBuilder = new StringBuilder();
			_DepExportStringBuilder.Append("{");
			_DepExportStringBuilder.Append("\r\n  \"Belege-Gruppe\": [");
			// Runs before grouping because grouping reads kaut_certificate_serial. The cards are
			// changed in place, so the caller's DepDaten keeps the filled values.
			_KorrigiereKartenOhneZertifikat();
			_TrageBelegGruppenEin();
			_DepExportStringBuilder.Append("\r\n  ]");
			_DepExportStringBuilder.Append("\r\n}");
			_DepExport = _DepExportStringBuilder.ToString();
			return true;
		}

		private void _KorrigiereKartenOhneZertifikat()
		{
			foreach (var karte in _Daten.Kartendaten)
			{
				_KorrigiereKarte(karte);
			}
		}

		private void _KorrigiereKarte(Kaut karte)
		{
			// Only a card with a null or empty serial changes, and only from its direct
			// predecessor in list order; index 0 stays as is. The loop runs front to back, so a
			// run of empty cards fills in a chain: A(X), B(empty), C(empty) all end with X.
			// IndexOf returns the first match, so a card listed twice is patched by its first
			// position.
			if (!_ZertifikatIstLeer(karte)) return;
			var index = _Daten.Kartendaten.IndexOf(karte);
			if (index <= 0) return;
			var vorherigeKarte = _Daten.Kartendaten[index - 1];
			if (vorherigeKarte == null) return;
			karte.kaut_certificate_serial = vorherigeKarte.kaut_certificate_serial;
			karte.kaut_issuer_certificate = vorherigeKarte.kaut_issuer_certificate;
		}


		private bool _ZertifikatIstLeer(Kaut karte) => string.IsNullOrEmpty(karte.kaut_certificate_serial);

		private void _TrageBelegGruppenEin()
		{
			var belegGruppierungen = _ErmittleBelegGruppierungen();
			foreach (var belegGruppierung in belegGruppierungen)
			{
				_ErweitereExportFuer(belegGruppierung);
			}
			// Each group is written with a trailing "},". Removing the final comma closes the
			// array without a separator after the last group.
			_EntferneLetztesKomma();
		}

		[NotNull]
		private IEnumerable<DepDatenGruppierung> _ErmittleBelegGruppierungen()
		{
			var gruppierungen = new List<DepDatenGruppierung>();
			var zertifikat = string.Empty;
			// Sorting by kabs_id makes every group a contiguous id range. A new group starts at
			// the first signature and wherever the certificate differs from the previous
			// signature's; otherwise only BisId moves forward. Example: ids 1,2,3,4 with
			// certificates X,X,Y,X give groups 1–2 X, 3–3 Y and 4–4 X, so one certificate can
			// appear in several groups.
			foreach (var signatur in _Daten.BonSignaturen.OrderBy(x => x.kabs_id))
			{
				var kartenZertifikatFuer = _ErmittleKartenZertifikatFuer(signatur);
				if (!gruppierungen.Any() || !string.Equals(zertifikat, kartenZertifikatFuer))
				{
					gruppierungen.Add(new DepDatenGruppierung { VonId = signatur.kabs_id });
				}
				gruppierungen.Last().BisId = signatur.kabs_id;
				gruppierungen.Last().Zertifikat = kartenZertifikatFuer;
				zertifikat = kartenZertifikatFuer;
			}
			return gruppierungen;
		}
		[NotNull]
		private string _ErmittleKartenZertifikatFuer(Kabs signatur) => _Daten.Kartendaten.First(x => x.kaut_karte.Equals(signatur.kabs_karte)).kaut_certificate_serial;

		private void _EntferneLetztesKomma()
		{
			if (_DepExportStringBuilder.ToString().EndsWith(",")) _DepExportStringBuilder.Length -= 1;
		}

		private void _ErweitereExportFuer(DepDatenGruppierung gruppierung)
		{
			_DepExportStringBuilder.Append("\r\n    {");
			_DepExportStringBuilder.Append(_FormatiereZertifikat(gruppierung.Zertifikat));
			_DepExportStringBuilder.Append(_ZertifizierungsstellenFuer(gruppierung));
			_DepExportStringBuilder.Append(_FormatiereBelegeKompaktFuer(gruppierung));
			// The compact block ends without a comma, so the complete block writes its own leading
			// comma.
			if (_ExportiereMitVerkaufsdaten)
			{
				_DepExportStringBuilder.Append(_FormatiereBelegeKomplettFuer(gruppierung));
			}
			_DepExportStringBuilder.Append("\r\n    },");
		}
		[NotNull]
		private string _FormatiereZertifikat(string zertifikat) => $"\r\n      \"Signaturzertifikat\": \"{zertifikat}\",";

		[NotNull]
		private string _ZertifizierungsstellenFuer(DepDatenGruppierung gruppierung)
		{
			var zertifizierungsstellen = _ErmittleZertifizierungsstellenFuer(gruppierung);
			// Gives an empty array when no card in the range has an issuer value, that is, when
			// every collected value is null or empty.
			if (_KeineZertifizierungsstelleEingetragen(zertifizierungsstellen)) return "\r\n      \"Zertifizierungsstellen\": [],";
			var zertifizierungsstellenZeile = "\r\n      \"Zertifizierungsstellen\": [";
			zertifizierungsstellenZeile += _FormatiereZertifizierungsstellen(zertifizierungsstellen);
			zertifizierungsstellenZeile += "\r\n      ],";
			return zertifizierungsstellenZeile;
		}

		private string _FormatiereBelegeKompaktFuer(DepDatenGruppierung gruppierung)
		{
			var belegeKompaktZeile = "\r\n      \"Belege-kompakt\": [";
			belegeKompaktZeile += _FormatiereSignaturenFuer(gruppierung);
			belegeKompaktZeile += "\r\n      ]";
			return belegeKompaktZeile;
		}
		private string _FormatiereBelegeKomplettFuer(DepDatenGruppierung gruppierung)
		{
			var belegeKomplettZeile = ",\r\n      \"Belege-komplett\": [";
			belegeKomplettZeile += _FormatiereSignaturenMitVerkaufsdatenFuer(gruppierung);
			belegeKomplettZeile += "\r\n      ]";
			return belegeKomplettZeile;
		}
		private bool _KeineZertifizierungsstelleEingetragen(IList<string> zertifizierungsstellen) => !zertifizierungsstellen.Any() || zertifizierungsstellen.All(string.IsNullOrEmpty);

		[NotNull]
		private IList<string> _ErmittleZertifizierungsstellenFuer(DepDatenGruppierung gruppierung)
		{
			var kartennummern = _ErmittleKartennummernFuer(gruppierung);
			// Selects cards that any signature in the group's id range used. Each card entry adds
			// at most one issuer value, in Kartendaten order rather than signature order.
			return _Daten.Kartendaten.Where(x => _SignaturFuer(x.kaut_karte, kartennummern)).Select(x => x.kaut_issuer_certificate).ToList();
		}
		[NotNull]
		private IEnumerable<int> _ErmittleKartennummernFuer(DepDatenGruppierung gruppierung) => _Daten.BonSignaturen.Where(x => _IdLiegtImGruppierungsbereich(x.kabs_id, gruppierung)).Select(x => x.kabs_karte);
		/// <summary>
		/// Both bounds are inclusive: a group with VonId 3 and BisId 3 covers only id 3.
		/// </summary>
		private static bool _IdLiegtImGruppierungsbereich(int id, DepDatenGruppierung gruppierung) => id >= gruppierung.VonId && id <= gruppierung.BisId;
		private bool _SignaturFuer(int karte, IEnumerable<int> kartennummern) => kartennummern.Any(x => x.Equals(karte));
		[NotNull]
		private string _FormatiereZertifizierungsstellen(IEnumerable<string> listeZertifizierungsstellen) => listeZertifizierungsstellen.Aggregate(string.Empty, (current, stelle) => _ErweitereFormatierteZertifizierungsstellen(stelle, current));
		[NotNull]
		private string _ErweitereFormatierteZertifizierungsstellen(string stelle, string zertifizierungsstellen)
		{
			if (!string.IsNullOrEmpty(zertifizierungsstellen)) zertifizierungsstellen += ",";
			return zertifizierungsstellen + _FormatiereZertifizierungsstelle(stelle);
		}
		[NotNull]
		private string _FormatiereZertifizierungsstelle(string stelle) => string.Format("\r\n        \"{0}\"", stelle);
		[NotNull]
		private string _FormatiereSignaturenFuer(DepDatenGruppierung gruppierung) => _FormatiereSignaturen(_ErmittleSignaturenFuer(gruppierung));
		[NotNull]
		private IList<string> _ErmittleSignaturenFuer(DepDatenGruppierung gruppierung) => _Daten.BonSignaturen.Where(x => _IdLiegtImGruppierungsbereich(x.kabs_id, gruppierung)).OrderBy(x => x.kabs_id).Select(x => x.kabs_signatur).ToList();
		[NotNull]
		private string _FormatiereSignaturen(IList<string> listeSignaturen)
		{
			// The capacity assumes about 270 characters per signature to reduce buffer growth; it
			// does not limit the length.
			var signaturenZeile = new StringBuilder(listeSignaturen.Count * 270);
			foreach (var signatur in listeSignaturen)
			{
				signaturenZeile.Append(_FormatiereSignatur(signatur) + ",");
			}
			// Each signature was appended with a following comma. The result is passed through
			// EntferneAmEnde with that comma.
			return signaturenZeile.ToString().EntferneAmEnde(",");
		}
		[NotNull]
		private string _FormatiereSignatur(string signatur) => string.Format("\r\n        \"{0}\"", signatur);
		[NotNull]
		private string _FormatiereSignaturenMitVerkaufsdatenFuer(DepDatenGruppierung gruppierung)
		{
			return _FormatiereBondaten(_ErmittleBondatenFuer(gruppierung));
		}
		[NotNull]
		private IEnumerable<Kabs> _ErmittleBondatenFuer(DepDatenGruppierung gruppierung) => _Daten.BonSignaturen.Where(x => _IdLiegtImGruppierungsbereich(x.kabs_id, gruppierung)).OrderBy(x => x.kabs_id);
		[NotNull]
		private string _FormatiereBondaten(IEnumerable<Kabs> bondaten) => bondaten.Aggregate(string.Empty, (current, bon) => _ErweitereFormatierteBondaten(bon, current));
		[NotNull]
		private string _ErweitereFormatierteBondaten(Kabs bon, string bondaten)
		{
			if (!string.IsNullOrEmpty(bondaten)) bondaten += ",";
			return bondaten + _FormatiereBon(bon);
		}
		[NotNull]
		private string _FormatiereBon(Kabs bon)
		{
			var bonZeile = "\r\n        {";
			bonZeile += $"\r\n          \"Signatur\": \"{bon.kabs_signatur}\", \"Positionen\": {_FormatiereBonPositionen(bon)}";
			bonZeile += "\r\n        }";
			return bonZeile;
		}
		[NotNull]
		private string _FormatiereBonPositionen(Kabs bon)
		{
			// A null and an empty Positionen both give "[]".
			if (_PositionenSindLeer(bon)) return "[]";
			var bonPositionenZeile = "[";
			bonPositionenZeile += bon.Positionen.Aggregate(string.Empty, (current, position) => _ErweitereBonPosition(position, current));
			bonPositionenZeile += "\r\n          ]";
			return bonPositionenZeile;
		}
		[NotNull]
		private string _ErweitereBonPosition(KabsPosition pos, string positionen)
		{
			if (!string.IsNullOrEmpty(positionen)) positionen += ",";
			// The same leading-comma accumulation as the other lists. Only Modell and Groesse go
			// through _MaskiereJsonText, and Menge is written without quotes.
			return positionen + "\r\n            " + "{ " + $"\"Artikelnummer\": \"{pos.Artikelnummer}\", \"Modell\": \"{_MaskiereJsonText(pos.Modell)}\", \"Bestellnummer\": \"{pos.Bestellnummer}\", \"Groesse\": \"{_MaskiereJsonText(pos.Groesse)}\", \"Menge\": {pos.Menge}" + " }";
		}
		/// <summary>
		/// Backslashes are doubled before quotes are escaped. In the reverse order, the backslash
		/// added for a quote would be doubled as well. Example: a"b\c becomes a\"b\\c. A null value
		/// stays null and shows as nothing between the quotes.
		/// </summary>
		private static string _MaskiereJsonText(string wert) => wert?.Replace("\\", "\\\\").Replace("\"", "\\\"");
		private bool _PositionenSindLeer(Kabs bon) => bon.Positionen == null || !bon.Positionen.Any();

		private bool _DepDatenSindUnvollstaendig(DepDaten daten)
		{
			_Daten = daten;
			return _Daten == null || _Daten.Kartendaten == null || !_Daten.Kartendaten.Any() || _Daten.BonSignaturen == null || !_Daten.BonSignaturen.Any();
		}
	}
}
