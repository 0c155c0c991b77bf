/*
 * Manages bitmap files for receipt header (bk) and footer (bs) logos below a base folder read from
 * the option service. SchreibeBonGrafiken writes or deletes the files named in each print option,
 * KopiereBonGrafiken copies them from one till's folder to another, LoescheBonGrafiken removes a
 * till's whole logo folder, and VorschauBonGrafik builds preview data from either the stored file
 * or the uploaded bytes. File names taken from print options are rejected by _LiegtImBasisPfad
 * when they resolve outside the base folder. Most failures come back as FehlerObjekt messages or
 * as false or null results.
 */
using Abbildungen;
using ElvoNex.Resourcen;
using ElvoNex.Tools;
using GlobaleDefinitionen;
using Implementationen;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ElvoNex.Kasse
{
	public class DruoGrafikdateiSchreiber : IDruoGrafikdateiSchreiber
	{
		private readonly IOptiService _OptiService;
		private readonly IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;
		private readonly IDateiBasisOperationen _DateiBasisOperationen;
		private readonly IBildKonverter _BildKonverter;
		public DruoGrafikdateiSchreiber()
			: this(new OptiImplementation(), new VerzeichnisBasisOperationen(), new DateiBasisOperationen(), new BildKonverter())
		{
		}

		public DruoGrafikdateiSchreiber(IOptiService optiService, IVerzeichnisBasisOperationen verzeichnisBasisOperationen, IDateiBasisOperationen dateiBasisOperationen, IBildKonverter bildKonverter)
		{
			_OptiService = optiService;
			_VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
			_DateiBasisOperationen = dateiBasisOperationen;
			_BildKonverter = bildKonverter;
		}

		/// <summary>
		/// Header and footer are handled separately for each entry. A name containing "[LOESCHEN]"
		/// deletes the file and clears the name; otherwise any uploaded bytes are converted and
		/// written. The passed print options are changed in place.
		/// </summary>
		public FehlerObjekt SchreibeBonGrafiken(ServerParameter serverParameter, IList<Druo> liste, Kass kasse)
		{
			FehlerObjekt meldungen = new FehlerObjekt();

			string iposBasisPfad = _HoleIposBasisPfad(serverParameter);

			foreach (Druo druo in liste)
			{
				if (!string.IsNullOrEmpty(druo.bkgrafik) && druo.bkgrafik.Contains("[LOESCHEN]"))
				{
					// The marker is removed together with its leading space, so "logo.png
					// [LOESCHEN]" becomes "logo.png".
					_LoescheBild(serverParameter, druo.bkgrafik.Replace(" [LOESCHEN]", ""));
					druo.bkgrafik = string.Empty;
					
					// The folder goes only when neither logo is left. If both logos are marked,
					// this check still sees the footer name set and skips; the footer branch below
					// then finds bkgrafik empty and removes the folder.
					if (string.IsNullOrEmpty(druo.bsgrafik))
					{
						meldungen.AddRange(LoescheBonGrafiken(serverParameter, kasse));
					}
				}
				else if (druo.BonKopfGrafik != null)
				{
					bool schreibeBildKopf = _SchreibeBild(serverParameter, druo.BonKopfGrafik, druo.bkgrafik, iposBasisPfad);

					if (!schreibeBildKopf)
					{
						// The message is prefixed with the operation label and the print option's
						// name.
						meldungen.Add(StaticsResourcen.Resourcen["VorgangLang"] + " " + druo.drname + ": " + StaticsResourcen.Resourcen["KeineGrafikFuerBonkopfGespeichert"], null);
					}
				}

				if (!string.IsNullOrEmpty(druo.bsgrafik) && druo.bsgrafik.Contains("[LOESCHEN]"))
				{
					_LoescheBild(serverParameter, druo.bsgrafik.Replace(" [LOESCHEN]", ""));
					druo.bsgrafik = string.Empty;

					if (string.IsNullOrEmpty(druo.bkgrafik))
					{
						meldungen.AddRange(LoescheBonGrafiken(serverParameter, kasse));
					}
				}
				else if (druo.BonFussGrafik != null)
				{
					bool schreibeBildFuss = _SchreibeBild(serverParameter, druo.BonFussGrafik, druo.bsgrafik, iposBasisPfad);

					if (!schreibeBildFuss)
					{
						meldungen.Add(StaticsResourcen.Resourcen["VorgangLang"] + " " + druo.drname + ": " + StaticsResourcen.Resourcen["KeineGrafikFuerBonfussGespeichert"], null);
					}
				}
			}

			return meldungen;
		}

		/// <summary>
		/// Saves the converted bytes as a .bmp named after dateipfad, in dateipfad's folder under
		/// the base path. For example, base C:\ipos and Kassenlogos\K00012001\kopf.png give
		/// C:\ipos\Kassenlogos\K00012001\kopf.bmp.
		/// </summary>
		private bool _SchreibeBild(ServerParameter serverParameter, byte[] daten, string dateipfad, string iposBasisPfad)
		{
			try
			{
				string dateiname = Path.GetFileNameWithoutExtension(dateipfad) + ".bmp";
				string verzeichnisname = Path.GetDirectoryName(dateipfad);
				verzeichnisname = Path.Combine(iposBasisPfad, verzeichnisname);

				// A target folder outside the base path returns false, and nothing is written.
				if (!_LiegtImBasisPfad(iposBasisPfad, verzeichnisname))
				{
					return false;
				}

				if (!_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis(verzeichnisname))
				{
					_DateiBasisOperationen.ErstelleVerzeichnis(verzeichnisname);
				}
				else
				{
					// In an existing folder, an earlier file with the same name is removed before
					// writing.
					_VerzeichnisBasisOperationen.LoescheAusVerzeichnis(verzeichnisname, dateiname);
				}

				verzeichnisname = Path.Combine(verzeichnisname, dateiname);

				// Path.Combine returns this already rooted path unchanged, so _LoescheBild works
				// on the same file.
				if (_DateiBasisOperationen.ExistiertDieDatei(verzeichnisname))
				{
					_LoescheBild(serverParameter, verzeichnisname);
				}

				// The converter receives the original extension (for example .png), even though
				// the file is saved as .bmp.
				byte[] konvertiertesBild = _BildKonverter.KonvertiereBildFuerBondrucker(daten, Path.GetExtension(dateipfad));
				_DateiBasisOperationen.SchreibeByteArrayInDatei(verzeichnisname, konvertiertesBild);

				return true;
			}
			catch (Exception ex)
			{
				// The exception is logged under the user's id, and false makes SchreibeBonGrafiken
				// add a message.
				ElvoNex.LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
				return false;
			}
		}

		/// <summary>
		/// Copies the header logo and then the footer logo from kasseFrom's folder to kasseTo's. It
		/// stops at the first failure, clears that logo name in druoTo and returns only that
		/// failure's messages; after a header failure the footer is not attempted.
		/// </summary>
		public FehlerObjekt KopiereBonGrafiken(ServerParameter serverParameter, Kass kasseFrom, Kass kasseTo, Druo druoFrom, Druo druoTo)
		{
			FehlerObjekt meldungen = new FehlerObjekt();
			string iposBasisPfad = _HoleIposBasisPfad(serverParameter);

			if (!string.IsNullOrEmpty(druoFrom.bkgrafik))
			{
				// For example, copying from fili 12 kasse 1 to fili 12 kasse 2 turns
				// Kassenlogos\K00012001\kopf.bmp into Kassenlogos\K00012002\kopf.bmp. A name that
				// lacks the source folder stays unchanged, so source and target are the same file.
				druoTo.bkgrafik = druoFrom.bkgrafik.Replace(_ErzeugePfadFuerBilder(kasseFrom), _ErzeugePfadFuerBilder(kasseTo));
				string quellDateiKopf = Path.Combine(iposBasisPfad, druoFrom.bkgrafik);
				string zielDateiKopf = Path.Combine(iposBasisPfad, druoTo.bkgrafik);

				if (!_LiegtImBasisPfad(iposBasisPfad, quellDateiKopf) || !_LiegtImBasisPfad(iposBasisPfad, zielDateiKopf))
				{
					druoTo.bkgrafik = string.Empty;
					// A fresh error object replaces the result collected so far.
					meldungen = new FehlerObjekt();
					meldungen.Add(StaticsResourcen.Resourcen["KeineGrafikFuerBonKopiert"]);
					return meldungen;
				}

				meldungen = _KopiereBonGrafik(serverParameter, quellDateiKopf, zielDateiKopf);

				if (meldungen.HatFehler())
				{
					druoTo.bkgrafik = string.Empty;
					return meldungen;
				}
			}

			if (!string.IsNullOrEmpty(druoFrom.bsgrafik))
			{
				druoTo.bsgrafik = druoFrom.bsgrafik.Replace(_ErzeugePfadFuerBilder(kasseFrom), _ErzeugePfadFuerBilder(kasseTo));
				string quellDateiFuss = Path.Combine(iposBasisPfad, druoFrom.bsgrafik);
				string zielDateiFuss = Path.Combine(iposBasisPfad, druoTo.bsgrafik);

				if (!_LiegtImBasisPfad(iposBasisPfad, quellDateiFuss) || !_LiegtImBasisPfad(iposBasisPfad, zielDateiFuss))
				{
					druoTo.bsgrafik = string.Empty;
					meldungen = new FehlerObjekt();
					meldungen.Add(StaticsResourcen.Resourcen["KeineGrafikFuerBonKopiert"]);
					return meldungen;
				}

				meldungen = _KopiereBonGrafik(serverParameter, quellDateiFuss, zielDateiFuss);

				if (meldungen.HatFehler())
				{
					druoTo.bsgrafik = string.Empty;
					return meldungen;
				}
			}

			return meldungen;
		}

		/// <summary>
		/// Returns an empty object on success. A missing source file is logged and returned as an
		/// error. Any exception is logged with both paths and reported as a generic copy message.
		/// </summary>
		private FehlerObjekt _KopiereBonGrafik(ServerParameter serverParameter, string quellDatei, string zielDatei)
		{
			FehlerObjekt fehlerObjekt = new FehlerObjekt();

			string verzeichnis = Path.GetDirectoryName(zielDatei);

			try
			{
				if (!_DateiBasisOperationen.ExistiertDieDatei(quellDatei))
				{
					return ElvoNex.LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(serverParameter, new FehlerObjekt(string.Format(StaticsResourcen.Resourcen["QuelldateiExistiertNicht"], quellDatei)));
				}

				if (!_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis(verzeichnis))
				{
					_DateiBasisOperationen.ErstelleVerzeichnis(verzeichnis);
				}
				else
				{
					// An existing target file with the same name is removed before copying.
					_VerzeichnisBasisOperationen.LoescheAusVerzeichnis(verzeichnis, Path.GetFileName(zielDatei));
				}

				_DateiBasisOperationen.DateiKopieren(quellDatei, zielDatei);
			}
			catch (Exception exception)
			{
				ElvoNex.LogSchreiber.SchreibeLogEintrag(LogLevel.Error, string.Format("Quelldatei: {0}; Zieldatei: {1}", quellDatei, zielDatei), serverParameter.UserId, "IPOS", exception);
				fehlerObjekt.Add(StaticsResourcen.Resourcen["KeineGrafikFuerBonKopiert"]);
			}

			return fehlerObjekt;
		}

		/// <summary>
		/// Deletes the till's entire logo folder under the base path. A missing folder is not an
		/// error, and an exception becomes a message.
		/// </summary>
		public FehlerObjekt LoescheBonGrafiken(ServerParameter serverParameter, Kass kasse)
		{
			var fehlerObjekt = new FehlerObjekt();
			string iposBasisPfad = _HoleIposBasisPfad(serverParameter);
			string bilderPfad = _ErzeugePfadFuerBilder(kasse);
			string zielVerzeichnis = Path.Combine(iposBasisPfad, bilderPfad);

			try
			{
				if (_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis(zielVerzeichnis))
				{
					_VerzeichnisBasisOperationen.LoescheVerzeichnis(zielVerzeichnis);
				}
			}
			catch (Exception)
			{
				fehlerObjekt.Add(StaticsResourcen.Resourcen["KeineGrafikenFuerBonGeloescht"]);
			}

			return fehlerObjekt;
		}
		/// <summary>
		/// Takes the stored file when a name is set and the record is unchanged. Otherwise it uses
		/// the uploaded bytes, and if there are none it logs and returns null. The footer path
		/// mirrors this with the bs fields.
		/// </summary>
		public string VorschauBonGrafik(ServerParameter serverParameter, Druo druckoptionen, bool kopfGrafik)
		{
			if (kopfGrafik)
			{
				// For a changed record the stored file is skipped, so newly uploaded bytes are
				// previewed instead.
				if (!string.IsNullOrEmpty(druckoptionen.bkgrafik) && druckoptionen.Status == ElementStatus.Unveraendert)
				{
					byte[] vorschauDaten = _HoleBildFuerVorschau(serverParameter, druckoptionen.bkgrafik);

					if (vorschauDaten != null)
					{
						return _BildKonverter.KonvertiereBildFuerVorschau(vorschauDaten);
					}

					// If the named file cannot be read, the result is null, with no fallback to
					// the uploaded bytes.
					return null;
				}

				if (druckoptionen.BonKopfGrafik != null)
				{
					return _BildKonverter.KonvertiereBildFuerVorschau(druckoptionen.BonKopfGrafik);
				}

				LogSchreiber.Schreibe(StaticsResourcen.Resourcen["DatenNichtVorhanden"]);
				return null;
			}

			if (!string.IsNullOrEmpty(druckoptionen.bsgrafik) && druckoptionen.Status == ElementStatus.Unveraendert)
			{
				byte[] vorschauDaten = _HoleBildFuerVorschau(serverParameter, druckoptionen.bsgrafik);

				if (vorschauDaten != null)
				{
					return _BildKonverter.KonvertiereBildFuerVorschau(vorschauDaten);
				}

				return null;
			}

			if (druckoptionen.BonFussGrafik != null)
			{
				return _BildKonverter.KonvertiereBildFuerVorschau(druckoptionen.BonFussGrafik);
			}

			LogSchreiber.Schreibe(StaticsResourcen.Resourcen["DatenNichtVorhanden"]);
			return null;
		}

		/// <summary>
		/// Returns null for a path outside the base folder and for any read error.
		/// </summary>
		private byte[] _HoleBildFuerVorschau(ServerParameter serverParameter, string dateiname)
		{
			try
			{
				string iposBasisPfad = _HoleIposBasisPfad(serverParameter);
				string vollstaendigerPfad = Path.Combine(iposBasisPfad, dateiname);

				if (!_LiegtImBasisPfad(iposBasisPfad, vollstaendigerPfad))
				{
					return null;
				}

				return _DateiBasisOperationen.LeseDateiBytes(vollstaendigerPfad);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns true for a path inside the base folder, even when no file existed. Returns false
		/// for a path outside it or on an exception.
		/// </summary>
		private bool _LoescheBild(ServerParameter serverParameter, string pfad)
		{
			try
			{
				string iposBasisPfad = _HoleIposBasisPfad(serverParameter);
				string vollstaendigerPfad = Path.Combine(iposBasisPfad, pfad);

				if (!_LiegtImBasisPfad(iposBasisPfad, vollstaendigerPfad))
				{
					return false;
				}

				if (_DateiBasisOperationen.ExistiertDieDatei(vollstaendigerPfad))
				{
					_DateiBasisOperationen.DateiLoeschen(vollstaendigerPfad);
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Asks the option service for the string value with key 5003 on every call; nothing is
		/// cached.
		/// </summary>
		private string _HoleIposBasisPfad(ServerParameter serverParameter)
		{
			return _OptiService.HoleStringWert(serverParameter, 5003);
		}

		/// <summary>
		/// Both paths are expanded to full form with exactly one trailing separator and then
		/// compared as a case-insensitive prefix. The separator keeps C:\ipos2 from matching base
		/// C:\ipos, while the base itself still matches. An empty base stands for the current
		/// directory. An invalid path makes GetFullPath throw, which gives false.
		/// </summary>
		private static bool _LiegtImBasisPfad(string basisPfad, string pfad)
		{
			try
			{
				char[] trenner = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
				string basis = Path.GetFullPath(string.IsNullOrEmpty(basisPfad) ? "." : basisPfad).TrimEnd(trenner) + Path.DirectorySeparatorChar;
				string vollstaendig = Path.GetFullPath(pfad).TrimEnd(trenner) + Path.DirectorySeparatorChar;
				return vollstaendig.StartsWith(basis, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		private string _ErzeugePfadFuerBilder(Kass kasse)
		{
			// For example, fili 12 and kasse 1 give K00012001. Values wider than the padding are
			// not cut off, so kasse 1234 gives K000121234.
			string verzeichnisname = string.Format("K{0:00000}{1:000}", kasse.fili_fili, kasse.kass_kasse);
			return Path.Combine("Kassenlogos", verzeichnisname);
		}
	}
}
