/*
 * Computes a checksum and a second derived value for each record of one table, stores them, and
 * later recomputes the checksums to flag and store records whose stored checksum differs. Each
 * public call first parses its string arguments into the shared parameter fields, so the subclass
 * filter and store methods see the current receipt, register and branch values. It then switches
 * the database connection to the register or to WinWa, runs the work, and switches back.
 * Subclasses supply the table-specific parts: filters, reading and writing the two values,
 * flagging deviations and saving. Failures are logged to file and reported as false instead of
 * being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Implementationen;
using ElvoNex.LogicBausteine.Basis;
using ElvoNex.LogicBausteine.Kasse.Basis;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse
{
	public abstract class PruefsummenFuellerBasis<T1> : KasseOdbcVerbindungBasis
		where T1 : class, IAbbildung
	{
		#region Felder

		/// <summary>
		/// Upper bound for the recursive read retries; with 3, a read that fails on attempts 1, 2
		/// and 3 logs three entries and then throws.
		/// </summary>
		protected const int _MaxAnzahlVersuche = 3;

		protected readonly IImplementation<T1> _Service;
		protected readonly IHashErzeuger _HashErzeuger;
		protected readonly IMemoryZipper _MemoryZipper;
		protected readonly ILogSchreiberDatei _LogSchreiberDatei;

		/// <summary>
		/// These parameter fields are overwritten by every public call and are read by the subclass
		/// filter methods, so one instance serves one call at a time.
		/// </summary>
		protected int _Id;
		protected byte _Mandant;
		protected int _KeyFili;
		protected byte _Kasse;
		protected int _KeyKast;
		protected int _BonNr;
		protected string _Kennzeichen;
		protected string _Schluessel;
		protected readonly string _Tabelle;

		#endregion

		#region Properties

		public string Connection { get; set; }
		#endregion

		#region Konstruktor

		protected PruefsummenFuellerBasis(IImplementation<T1> service)
			: this (service, 
					new HashErzeuger(), 
					new MemoryZipper(),
					new LogSchreiberDatei())
		{
		}

		protected PruefsummenFuellerBasis(IImplementation<T1> service, 
												IHashErzeuger hashErzeuger, 
												IMemoryZipper memoryZipper,
												ILogSchreiberDatei logSchreiberDatei)
		{
			// Prefix for log entries, taken from the runtime subclass name with Left(4), not from
			// the base class name.
			_Tabelle = GetType().Name.Left(4);
			_Service = service;
			_HashErzeuger = hashErzeuger;
			_MemoryZipper = memoryZipper;
			_LogSchreiberDatei=logSchreiberDatei;
		}
		#endregion

		#region Basisfunktionen

		protected override void _InitialisiereImplementation()
		{
			_Service.InitialisiereImplementation(_DbZugriff);
		}

		protected override void _SetzeDbVerbindungFuerWinwa()
		{
			// An empty or whitespace Connection falls back to the fixed DSN, so callers only set
			// it to reach another data source.
			_StandardConnectionString = string.IsNullOrWhiteSpace(Connection)
				? "DSN=WinWa;"
				: Connection;
			base._SetzeDbVerbindung();
		}
		#endregion

		#region public-Methoden

		public bool SchreibeFuerBonNr(string mandant, string keyFili, string kasse, string kassenStart, string bonNr, string schluessel, bool dsFinVkAktiv)
		{
			// With the flag off nothing is written, and true is returned so callers treat the skip
			// as success.
			if (!dsFinVkAktiv)
				return true;
			_LogSchreiberDatei.SchreibeLogeintrag($"{_Tabelle}: Mandant {mandant}, KeyFili {keyFili}, Kasse {kasse}, Kassenstart {kassenStart}, BonNr {bonNr}");

			// A parse failure returns false before any connection switch, so no connection has to
			// be reset.
			if (!_UebernehmeParameter(mandant, keyFili, kasse, kassenStart, bonNr, schluessel))
				return false;

			try
			{
				return _SchreibeFuerKasse();
			}
			catch (Exception e)
			{
				_LogSchreiberDatei.SchreibeLogeintrag(e.ToString());
				return false;
			}
		}

		public bool SchreibeFuerKassenBon(string mandant, string keyFili, string kasse, string kassenStart, string bonNr, string schluessel, bool dsFinVkAktiv)
		{
			if (!dsFinVkAktiv)
				return true;
			_LogSchreiberDatei.SchreibeLogeintrag($"{_Tabelle}: Mandant {mandant}, KeyFili {keyFili}, Kasse {kasse}, Kassenstart {kassenStart}, BonNr {bonNr}");

			if (!_UebernehmeParameter(mandant, keyFili, kasse, kassenStart, bonNr, schluessel))
				return false;

			try
			{
				return _SchreibeFuerWinwa();
			}
			catch (Exception e)
			{
				_LogSchreiberDatei.SchreibeLogeintrag(e.ToString());
				return false;
			}
		}

		public bool SchreibeFuerTagesabschluss(string mandant, string keyFili, string kasse, string kassenStart, string schluessel, bool dsFinVkAktiv)
		{
			// This subclass type still writes when the flag is off; every other subclass skips and
			// reports success.
			if (!dsFinVkAktiv && !(this is KajsPruefsummenFueller))
				return true;
			_LogSchreiberDatei.SchreibeLogeintrag($"{_Tabelle}: Mandant {mandant}, KeyFili {keyFili}, Kasse {kasse}, Kassenstart {kassenStart}");

			// The empty receipt number becomes "0" inside the parameter parse, so the filter sees
			// receipt 0 for a day close.
			if (!_UebernehmeParameter(mandant, keyFili, kasse, kassenStart, string.Empty, schluessel))
				return false;

			try
			{
				return _SchreibeFuerKasse();
			}
			catch (Exception e)
			{
				_LogSchreiberDatei.SchreibeLogeintrag(e.ToString());
				return false;
			}
		}

		public bool VergleichePruefsummenFuerTagesabschluss(string mandant, string keyFili, string kasse, string kassenStart, string schluessel)
		{
			// A day-close comparison has no receipt or id, so it passes an empty receipt number,
			// which the parse turns into 0, and id "0".
			return _VergleichePruefsummen(mandant, keyFili, kasse, kassenStart, string.Empty, "0", schluessel);
		}

		public bool VergleichePruefsummenFuerImport(string mandant, string keyFili, string kasse, string id, string kassenStart, string bonNr, string schluessel)
		{
			return _VergleichePruefsummen(mandant, keyFili, kasse, kassenStart, bonNr, id, schluessel);
		}

		private bool _VergleichePruefsummen(string mandant, string keyFili, string kasse, string kassenStart, string bonNr, string id, string schluessel)
		{
			if (!_UebernehmeParameterFuerVergleich(mandant, keyFili, kasse, id, kassenStart, bonNr, schluessel))
				return false;

			try
			{
				return _VergleichePruefsummenFuerWinwa();
			}
			catch (Exception e)
			{
				_LogSchreiberDatei.SchreibeLogeintrag(e.ToString());
				return false;
			}
		}

		private bool _SchreibeFuerKasse()
		{
			// The connection is set before the read and reset afterwards; the value is held in a
			// local so the reset runs before it is returned.
			_SetzeDbVerbindungFuerKasse();
			var erg = _TragePruefsummenEin();
			_SetzeDbVerbindungZurueck();
			return erg;
		}

		private bool _SchreibeFuerWinwa()
		{
			_SetzeDbVerbindungFuerWinwa();
			var erg = _TragePruefsummenEin();
			_SetzeDbVerbindungZurueck();

			return erg;
		}

		private bool _TragePruefsummenEin()
		{
			var liste = _ErmittleDaten();
			// Null means the read failed after all retries; an empty list is a separate case that
			// subclasses may count as success through the virtual hook.
			if (liste == null) return false;
			if (!liste.Any())
				return _RueckgabewertFuerFehlendeDatenBeiPruefsummenerstellung();
			_LogSchreiberDatei.SchreibeLogeintrag($"Anzahl Datensätze: {liste.Count}");

			_TragePruefsummenEinIn(liste);
			var erg = _Speichere(liste);
			if(erg.HatFehler())
				_LogSchreiberDatei.SchreibeLogeintrag(erg.ToString());
			return !erg.HatFehler();
		}

		/// <summary>
		/// Defaults to reporting a missing data set as failure; override to accept days or receipts
		/// with no records.
		/// </summary>
		protected virtual bool _RueckgabewertFuerFehlendeDatenBeiPruefsummenerstellung()
		{
			return false;
		}

		private IList<T1> _ErmittleDaten()
		{
			var filter = _ErmittleFilterFuerPruefsummenerstellung();
			try
			{
				return _ErmittleDatenFuerFilter(filter, 1);
			}
			catch (Exception e)
			{
				_LogSchreiberDatei.SchreibeLogeintrag(e.Message);
			}
			return null;
		}

		private ObservableCollection<T1> _ErmittleDatenFuerFilter(IList<Filterkriterium> filter, int versuch)
		{
			try
			{
				// A fresh ServerParameter is passed on each attempt; the filter list is reused
				// unchanged across retries.
				return _Service.HoleAlleFuerFilter(new ServerParameter(), filter);
			}
			catch (Exception e)
			{
				_LogSchreiberDatei.SchreibeLogeintrag($"Versuch {versuch}: HoleAlleFuerFilter: {e}");
				if (versuch >= _MaxAnzahlVersuche)
					throw new Exception(e.Message, e);
			}
			return _ErmittleDatenFuerFilter(filter, ++versuch);
		}

		protected void _TragePruefsummenEinIn(IList<T1> liste)
		{
			// Only logged, not prevented: values already present are overwritten by the fill loop
			// below.
			if (liste.Any(x => !string.IsNullOrEmpty(_ErmittlePruefsumme(x)) || !string.IsNullOrEmpty(_ErmittleVergleich(x))))
				_LogSchreiberDatei.SchreibeLogeintrag("Prüfsumme oder Vergleich waren bereits gefüllt!");

			foreach (var element in liste)
			{
				_TragePruefsummeEin(element);
			}

			// This entry is written only when no element ends up with both values filled; a partly
			// filled list is not logged.
			if (!liste.Any(x => !string.IsNullOrEmpty(_ErmittlePruefsumme(x)) && !string.IsNullOrEmpty(_ErmittleVergleich(x))))
				_LogSchreiberDatei.SchreibeLogeintrag("Prüfsumme oder Vergleich konnten nicht eingetragen werden!");
		}

		protected virtual string _ErstelleVergleichAus(T1 pos)
		{
			// The derived value covers the record text plus the checksum in double quotes, so
			// changing either changes the zipped result.
			var ganzerBlock = pos.ToString() + _ErweitereString(_ErmittlePruefsumme(pos));
			return _MemoryZipper.Zippe(_Schluessel, ganzerBlock);
		}

		protected virtual string _ErstellePruefsummeAus(T1 pos)
		{
			// The checksum comes only from the record's ToString and the current key, so a
			// comparison must use the same key as the fill.
			return _HashErzeuger.ErzeugeFuer(pos.ToString(), _Schluessel);
		}

		private FehlerObjekt _Speichere(IList<T1> liste)
		{
			return liste.Any() ? _SpeicherePruefsummen(liste) : new FehlerObjekt();
		}

		private bool _VergleichePruefsummenFuerWinwa()
		{
			_SetzeDbVerbindungFuerWinwa();
			var erg = _Vergleiche();
			_SetzeDbVerbindungZurueck();
			return erg;
		}

		private bool _Vergleiche()
		{
			var liste = _ErmittleZuPruefendeDaten();
			if (liste == null || !liste.Any())
				return false;

			_Vergleiche(liste);
			var erg = _ErmittleUndSpeichereAbweichungenAus(liste);
			if(erg.HatFehler())
				_LogSchreiberDatei.SchreibeLogeintrag(erg.ToString());
			// True only when saving deviations reported no error and no element is flagged, so any
			// single mismatch makes the whole comparison fail.
			return !erg.HatFehler() && !liste.Any(_ErmittleAbweichung);
		}

		private void _Vergleiche(IEnumerable<T1> liste)
		{
			foreach (var element in liste)
			{
				var pruefsumme = _ErstellePruefsummeAus(element);
				// The stored checksum is compared with a freshly computed one; the subclass
				// decides how a mismatch is marked on the element.
				if(!_ErmittlePruefsumme(element).Equals(pruefsumme))
					_TrageAbweichungEin(element);
			}
		}

		private IList<T1> _ErmittleZuPruefendeDaten()
		{
			var filter = _ErmittleFilterFuerPruefsummenvergleich();
			try
			{
				return _ErmittleZuPruefendeDatenFuerFilter(filter, 1);
			}
			catch (Exception e)
			{
				_LogSchreiberDatei.SchreibeLogeintrag(e.Message);
			}
			return null;
		}

		private ObservableCollection<T1> _ErmittleZuPruefendeDatenFuerFilter(IList<Filterkriterium> filter, int versuch)
		{
			try
			{
				return _Service.HoleAlleFuerFilter(new ServerParameter(), filter);
			}
			catch (Exception e)
			{
				_LogSchreiberDatei.SchreibeLogeintrag($"Versuch {versuch}: HoleAlleFuerFilter: {e}");
				if (versuch >= _MaxAnzahlVersuche)
					throw new Exception(e.Message, e);
			}
			return _ErmittleZuPruefendeDatenFuerFilter(filter, ++versuch);
		}

		private FehlerObjekt _ErmittleUndSpeichereAbweichungenAus(IEnumerable<T1> liste)
		{
			var abweichungen = liste.Where(_ErmittleAbweichung).ToList();
			if (abweichungen.Any())
				return _SpeichereAbweichungen(abweichungen);

			return new FehlerObjekt();
		}

		private bool _UebernehmeParameter(string mandant, string keyFili, string kasse, string kassenStart, string bonNr, string schluessel)
		{
			if (String.IsNullOrEmpty(bonNr))
				bonNr = "0";
			// The parses are chained with &&, so after the first failure the later fields keep
			// their earlier values. Byte fields accept only 0 to 255, so a register "300" fails.
			var erg = byte.TryParse(mandant, out _Mandant);
			erg = erg && int.TryParse(keyFili, out _KeyFili);
			erg = erg && byte.TryParse(kasse, out _Kasse);
			erg = erg && int.TryParse(kassenStart, out _KeyKast);
			erg = erg && int.TryParse(bonNr, out _BonNr);
			// The key is stored even when parsing failed.
			_Schluessel = schluessel;
			return erg;
		}

		private bool _UebernehmeParameterFuerVergleich(string mandant, string keyFili, string kasse, string id, string kassenStart, string bonNr, string schluessel)
		{
			if (String.IsNullOrEmpty(bonNr))
				bonNr = "0";
			var erg = byte.TryParse(mandant, out _Mandant);
			erg = erg && int.TryParse(keyFili, out _KeyFili);
			erg = erg && byte.TryParse(kasse, out _Kasse);
			// Same chain as the write parse, plus the id between register and register start.
			erg = erg && int.TryParse(id, out _Id);
			erg = erg && int.TryParse(kassenStart, out _KeyKast);
			erg = erg && int.TryParse(bonNr, out _BonNr);
			_Schluessel = schluessel;
			return erg;
		}

		protected string _ErweitereString(string wert)
		{
			return '\"' + wert + '\"';
		}
		#endregion

		#region abstrakte Methoden

		protected abstract IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung();
		protected abstract string _ErmittlePruefsumme(T1 pos);
		protected abstract string _ErmittleVergleich(T1 pos);
		protected abstract void _TragePruefsummeEin(T1 pos);
		protected abstract FehlerObjekt _SpeicherePruefsummen(IList<T1> liste);
		protected abstract IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich();
		protected abstract void _TrageAbweichungEin(T1 pos);
		protected abstract FehlerObjekt _SpeichereAbweichungen(IList<T1> abweichungen);
		protected abstract bool _ErmittleAbweichung(T1 pos);
		#endregion
	}
}
