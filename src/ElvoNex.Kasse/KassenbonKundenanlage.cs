/*
 * Registers a new till customer in three stages. First it looks up the customer's keys by its
 * kund_verbundnr. It then writes those keys into the customer, its addresses and its contacts.
 * Finally it imports the customer, each address and each contact through separate stored-procedure
 * executors. Lookup failures are logged and returned at once, while import errors are collected in
 * a shared error object and returned together at the end. The executors come in through the
 * constructor, so both the key lookup and the imports can be replaced.
 */
using System;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Kasse
{
	using GlobaleDefinitionen;
	using GlobaleDefinitionen.Kasse;

	/// <summary>
	/// Diese Klasse wird von außen angesprochen und schiebt die Kundenanlage an.
	/// </summary>
	public class KassenbonKundenanlage : IKassenbonKundenanlage
	{
		private readonly ISpAusfuehrerGetKundSchluessel _SpAusfuehrerGetKundSchluessel;
		private readonly ISpAusfuehrerImpKassKunde _SpAusfuehrerImpKassKunde;
		private readonly ISpAusfuehrerImpKassAdresse _SpAusfuehrerImpKassAdresse;
		private readonly ISpAusfuehrerImpKassAnsprechpartner _SpAusfuehrerImpKassAnsprechpartner;
		/// <summary>
		/// Collects the import errors of the current LegeKundenAn call. It is replaced by a fresh
		/// object at the start of each call, so errors from earlier calls do not carry over.
		/// </summary>
		private FehlerObjekt _Fehler;

		/// <summary>
		/// Uses the concrete executors, while the other constructor accepts any implementations of
		/// the four interfaces.
		/// </summary>
		public KassenbonKundenanlage() : this(new SpAusfuehrerGetKundSchluessel(), new SpAusfuehrerImpKassKunde(), new SpAusfuehrerImpKassAdresse(), new SpAusfuehrerImpKassAnsprechpartner())
		{
		}

		public KassenbonKundenanlage(ISpAusfuehrerGetKundSchluessel spAusfuehrerGetKundSchluessel, ISpAusfuehrerImpKassKunde spAusfuehrerImpKassKunde, ISpAusfuehrerImpKassAdresse spAusfuehrerImpKassAdresse, ISpAusfuehrerImpKassAnsprechpartner spAusfuehrerImpKassAnsprechpartner)
		{
			_SpAusfuehrerGetKundSchluessel = spAusfuehrerGetKundSchluessel;
			_SpAusfuehrerImpKassKunde = spAusfuehrerImpKassKunde;
			_SpAusfuehrerImpKassAdresse = spAusfuehrerImpKassAdresse;
			_SpAusfuehrerImpKassAnsprechpartner = spAusfuehrerImpKassAnsprechpartner;
		}

		public FehlerObjekt LegeKundenAn(ServerParameter serverParameter, KundKasse kunde)
		{
			_Fehler = new FehlerObjekt();		
			// A customer that already has both keys (each zero or more) needs no lookup, so an
			// empty error object is returned without any database call.
			if (kunde == null || _KeinNeuerKunde(kunde))
			{
				return new FehlerObjekt();
			}

			// The lookup comes first because its keys are written into the customer, addresses and
			// contacts before these are passed to the import procedures.
			var erg = _ErmittleNeueWerteFuer(serverParameter, kunde);
			if (_DieBuchungHatFehlerZurueckgegeben(erg))
			{
				return ElvoNex.LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(serverParameter, erg.Buchungsfehler);
			}
			// This branch is also taken when the lookup returned null, since the error check above
			// is false for a null result.
			if (_EsIstKeinErgebnisZurueckgekommen(erg))
			{
				return ElvoNex.LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(serverParameter, new FehlerObjekt(String.Format("Es wurde zu der Verbundnummer {0} kein Key gefunden.", kunde.kund_verbundnr)));
			}

			// Import errors do not stop the later steps: every address and contact is still sent,
			// and all errors end up in _Fehler.
			_UebernehmeErmittelteWerte(kunde, erg);
			_AktualisiereKunde(serverParameter, kunde);
			_AktualisiereAdressen(serverParameter, kunde);
			_AktualisiereAnsprechpartner(serverParameter, kunde);

			return _Fehler;
		}

		private BuchungsergebnisGetKundSchluessel _ErmittleNeueWerteFuer(ServerParameter serverParameter, KundKasse kunde)
		{
			var param = _ErzeugeParameter(kunde.kund_verbundnr);
			return _SpAusfuehrerGetKundSchluessel.Execute(serverParameter, param);
		}

		private void _AktualisiereKunde(ServerParameter serverParameter, KundKasse kunde)
		{
			var param = _ErzeugeParameterImpKassKunde(serverParameter, kunde);
			_Fehler.AddRange(_SpAusfuehrerImpKassKunde.Execute(serverParameter, param).Buchungsfehler);
		}

		private void _AktualisiereAdressen(ServerParameter serverParameter, KundKasse kunde)
		{
			foreach (var adresse in kunde.Adressen)
			{
				var param = _ErzeugeParameterImpKassAdresse(serverParameter, adresse);
				_Fehler.AddRange(_SpAusfuehrerImpKassAdresse.Execute(serverParameter, param).Buchungsfehler);
			}			
		}

		private void _AktualisiereAnsprechpartner(ServerParameter serverParameter, KundKasse kunde)
		{
			foreach (var ansprechpartner in kunde.Ansprechpartner)
			{
				var param = _ErzeugeParameterImpKassAnsprechpartner(serverParameter, ansprechpartner);
				_Fehler.AddRange(_SpAusfuehrerImpKassAnsprechpartner.Execute(serverParameter, param).Buchungsfehler);
			}
		}

		/// <summary>
		/// Only the first returned row is used and further rows are ignored. Addresses get the
		/// customer key as adre_key_adre, and contacts get it as kdap_key_kund.
		/// </summary>
		private static void _UebernehmeErmittelteWerte(KundKasse kunde, BuchungsergebnisGetKundSchluessel erg)
		{
			kunde.kund_key_kund = erg.Daten[0].kund_key_kund;
			kunde.kund_kund = erg.Daten[0].kund_kund;
			foreach (var adresse in kunde.Adressen)
			{
				adresse.adre_key_adre = erg.Daten[0].kund_key_kund;
			}
			foreach (var ap in kunde.Ansprechpartner)
			{
				ap.kdap_key_kund = erg.Daten[0].kund_key_kund;
			}
		}

		private BuchungsparameterImpKassAnsprechpartner _ErzeugeParameterImpKassAnsprechpartner(ServerParameter serverParameter, KdapKasse ansprechpartner)
		{
			var ret = new BuchungsparameterImpKassAnsprechpartner
			{
				Ansprechpartner = ansprechpartner
			};
			return ret;
		}

		private BuchungsparameterImpKassAdresse _ErzeugeParameterImpKassAdresse(ServerParameter serverParameter, AdreKasse adresse)
		{
			var ret = new BuchungsparameterImpKassAdresse
			{
				Adresse = adresse
			};
			return ret;
		}

		/// <summary>
		/// The parameter holds the record itself, so the keys set by _UebernehmeErmittelteWerte
		/// reach the procedure.
		/// </summary>
		private BuchungsparameterImpKassKunde _ErzeugeParameterImpKassKunde(ServerParameter serverParameter, KundKasse kunde)
		{
			var ret = new BuchungsparameterImpKassKunde
			{
				Kunde = kunde
			};
			return ret;
		}

		private BuchungsparameterGetKundSchluessel _ErzeugeParameter(string verbundschluessel)
		{
			var ret = new BuchungsparameterGetKundSchluessel
			{
				Verbundschluessel = verbundschluessel
			};
			return ret;
		}

		/// <summary>
		/// Treats a customer as new when either key is negative. For example, kund_key_kund = -1
		/// and kund_kund = 5 gives false, so the lookup runs, while 3 and 5 gives true.
		/// </summary>
		private bool _KeinNeuerKunde(KundKasse kunde)
		{
			return kunde == null || (kunde.kund_key_kund >= 0 && kunde.kund_kund >= 0);
		}

		private bool _DieBuchungHatFehlerZurueckgegeben(BuchungsergebnisGetKundSchluessel erg)
		{
			return erg != null && erg.Buchungsfehler != null && erg.Buchungsfehler.HatFehler();
		}

		/// <summary>
		/// True for a null result, a null list or an empty list, which LegeKundenAn reports as no
		/// key found for the kund_verbundnr.
		/// </summary>
		private bool _EsIstKeinErgebnisZurueckgekommen(BuchungsergebnisGetKundSchluessel erg)
		{
			return erg == null || erg.Daten == null || erg.Daten.Count == 0;
		}
	}
}
