/*
 * Maps message keys to fixed German texts held in one static dictionary shared by all instances.
 * The indexer falls back to the key itself, so a missing entry shows the key instead of failing.
 * Texts containing {0}, {1} and so on carry placeholders for the caller to fill.
 */
using System.Collections.Generic;

namespace ElvoNex.Resourcen
{
	/// <summary>
	/// Die Texte der Meldungen. Es gibt nur die deutschen Texte; jede Sprache erhaelt sie.
	/// </summary>
	public class WinWaResourcenManager : IWinWaResourcenManager
	{
		/// <summary>
		/// Keys compare case-sensitively with the default comparer, so "vorganglang" is not found.
		/// </summary>
		private static readonly Dictionary<string, string> _Texte = new Dictionary<string, string>
		{
			{ "AktionenDuerfenSichNichtUeberschneiden", "Aktionen mit gemeinsamen Filialen dürfen sich zeitlich nicht überschneiden." },
			{ "DatenNichtVorhanden", "Die Daten sind nicht vorhanden." },
			{ "FehlerBeimErzeugendesGutscheins", "Fehler beim Erzeugen des Gutscheins." },
			{ "FehlerBeimSpeichereOderAktualisiereGutschein", "Fehler beim Speichern oder Aktualisieren des Gutscheins." },
			{ "FolgendeTextbausteineWerdenNichtVerwendet", "Druckoption {0}: Folgende Textbausteine werden nicht verwendet: {1}" },
			{ "FolgendeZeilenImBonfussSindZuBreit", "Druckoption {0}: Folgende Zeilen im Bonfuß sind breiter als {1} Zeichen: {2}" },
			{ "FolgendeZeilenImBonkopfSindZuBreit", "Druckoption {0}: Folgende Zeilen im Bonkopf sind breiter als {1} Zeichen: {2}" },
			{ "KeineGrafikFuerBonKopiert", "Die Grafik für den Bon wurde nicht kopiert." },
			{ "KeineGrafikFuerBonfussGespeichert", "Die Grafik für den Bonfuß wurde nicht gespeichert." },
			{ "KeineGrafikFuerBonkopfGespeichert", "Die Grafik für den Bonkopf wurde nicht gespeichert." },
			{ "KeineGrafikenFuerBonGeloescht", "Die Grafiken für den Bon wurden nicht gelöscht." },
			{ "KeyFehlerBeimSpeichereOderAktualisiereGutschein", "Der Gutschein passt nicht zum gespeicherten Gutschein (Schlüssel weichen ab)." },
			{ "PraefixDarfNichtGleichRetourenPraefixSein", "Das Präfix darf nicht gleich dem Retouren-Präfix sein." },
			{ "QuelldateiExistiertNicht", "Die Quelldatei {0} existiert nicht." },
			{ "VorgangLang", "Vorgang" }
		};

		public string this[string key]
		{
			get
			{
				string text;
				// The null check comes first because TryGetValue throws on a null key. A null key
				// returns null, and an unknown key such as "Xyz" returns "Xyz".
				return key != null && _Texte.TryGetValue(key, out text) ? text : key;
			}
		}

		/// <summary>
		/// Returns a new manager with the same texts, whatever sprache holds.
		/// </summary>
		public static IWinWaResourcenManager ErstelleResourcenManager(string sprache)
		{
			return new WinWaResourcenManager();
		}
	}
}
