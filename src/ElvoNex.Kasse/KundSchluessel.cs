/*
 * Defines the database executors used when a till customer is created. One reads a customer's keys
 * by a Verbundschluessel, and two write a customer or a single address through stored procedures.
 * Each executor derives from a generic base, names its procedure in _SetzeSpAufruf and maps its
 * input object to named parameters in _ErzeugeParameter. The key lookup also turns each returned
 * record into a KundSchluessel and wraps the list in a result with an empty error object. The
 * import executors pass the client from the server parameters and every field of the record
 * unchanged.
 */
using System.Collections.Generic;
using System.Data;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Kasse
{
	/// <summary>
	/// Wird für die Kundenanlage verwendet
	/// </summary>
	public class KundSchluessel : IBuchungsrueckgabewert
	{
		/// <summary>
		/// Value read as decimal from column Kund_Kund. The caller copies it into kund_kund of the
		/// till customer.
		/// </summary>
		public decimal kund_kund { get; set; }

		/// <summary>
		/// Value read as int from column Kund_Key_Kund. The caller copies it into the customer,
		/// each address and each contact.
		/// </summary>
		public int kund_key_kund { get; set; }
	}

	/// <summary>
	/// Diese Klasse ermittelt die Schlüssel eines Kunden anhand der Verbundnummer.
	/// </summary>
	public class SpAusfuehrerGetKundSchluessel : SpAusfuehrerMitErgebnis<KundSchluessel, BuchungsparameterGetKundSchluessel, BuchungsergebnisGetKundSchluessel>, ISpAusfuehrerGetKundSchluessel
	{
		/// <summary>
		/// Builds the procedure parameters from the input and hands them to the inherited
		/// _FuehreAufrufDurch, whose result is returned as is.
		/// </summary>
		public override BuchungsergebnisGetKundSchluessel Execute(GlobaleDefinitionen.ServerParameter serverParameter, BuchungsparameterGetKundSchluessel buchungsparameter)
		{
			return base._FuehreAufrufDurch(serverParameter, _ErzeugeParameter(serverParameter, buchungsparameter));
		}

		protected override void _SetzeSpAufruf()
        {
            // Name of the procedure that performs the key lookup.
            _SpAufruf = "dbo.SP_GetKundSchluessel";
		}

		/// <summary>
		/// The single parameter carries the Verbundschluessel as given. Its name must match the
		/// parameter declared by the procedure.
		/// </summary>
		protected override IDataParameter[] _ErzeugeParameter(GlobaleDefinitionen.ServerParameter serverParameter, BuchungsparameterGetKundSchluessel buchungsparameter)
		{
			var ret = new[]
			{
				_Abfrage.ErzeugeParameter("@vcVerbundschluessel", buchungsparameter.Verbundschluessel),
			};
			return ret;
		}

		/// <summary>
		/// Always attaches an empty error object, so a completed lookup reports no errors itself.
		/// An empty list means no key was found, which the caller detects through Daten.Count.
		/// </summary>
		protected override BuchungsergebnisGetKundSchluessel _ErzeugeRueckgabewert(IList<KundSchluessel> liste)
		{
			var ret = new BuchungsergebnisGetKundSchluessel
			{
				Buchungsfehler = new GlobaleDefinitionen.FehlerObjekt(),
				Daten = liste
			};
			return ret;
		}

		/// <summary>
		/// Maps one returned record. The column names are those the procedure returns, and the
		/// values are read as decimal and int to fit the KundSchluessel properties.
		/// </summary>
		protected override KundSchluessel _ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			var ret = new KundSchluessel
			{
				kund_kund = _ErmittleWert<decimal>(datensatz, "Kund_Kund"),
				kund_key_kund = _ErmittleWert<int>(datensatz, "Kund_Key_Kund"),
			};
			return ret;
		}
	}

	/// <summary>
	/// Writes one till customer through Sp_ImpKassKunde and returns only a Buchungsergebnis, whose
	/// Buchungsfehler the caller collects.
	/// </summary>
	public class SpAusfuehrerImpKassKunde : SpAusfuehrer<BuchungsparameterImpKassKunde, Buchungsergebnis>, ISpAusfuehrerImpKassKunde
	{
		/// <summary>
		/// Creates the executor with a new AbfragenAusfuehrer, while the protected constructor lets
		/// a derived class supply another one.
		/// </summary>
		public SpAusfuehrerImpKassKunde() : base(new AbfragenAusfuehrer())
		{
		}

		protected SpAusfuehrerImpKassKunde(IAbfragenAusfuehrer ausfuehrer) : base(ausfuehrer)
		{
		}

		protected override void _SetzeSpAufruf()
		{
			// Name of the procedure that writes the customer record.
			_SpAufruf = "dbo.Sp_ImpKassKunde";
		}

		protected override IDataParameter[] _ErzeugeParameter(GlobaleDefinitionen.ServerParameter serverParameter, BuchungsparameterImpKassKunde buchungsparameter)
		{
			var ret = new[]
			{
				_Abfrage.ErzeugeParameter("@kund_mandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@kund_key_kund", buchungsparameter.Kunde.kund_key_kund),
                _Abfrage.ErzeugeParameter("@kund_spr", buchungsparameter.Kunde.kund_spr),
                _Abfrage.ErzeugeParameter("@kund_kund", buchungsparameter.Kunde.kund_kund),
                _Abfrage.ErzeugeParameter("@kund_kurz", buchungsparameter.Kunde.kund_kurz),
                _Abfrage.ErzeugeParameter("@kund_memo", buchungsparameter.Kunde.kund_memo),
                _Abfrage.ErzeugeParameter("@kund_geb", buchungsparameter.Kunde.kund_geb),
                _Abfrage.ErzeugeParameter("@kund_kunkarte", buchungsparameter.Kunde.kund_kunkarte),
                _Abfrage.ErzeugeParameter("@kund_zahlungsart", buchungsparameter.Kunde.kund_zahlungsart),
                _Abfrage.ErzeugeParameter("@kund_editor", buchungsparameter.Kunde.kund_editor),
                _Abfrage.ErzeugeParameter("@kund_editdat", buchungsparameter.Kunde.kund_editdat),
                _Abfrage.ErzeugeParameter("@kund_rabattsatz", buchungsparameter.Kunde.kund_rabattsatz),
                _Abfrage.ErzeugeParameter("@kund_rabatt", buchungsparameter.Kunde.kund_rabatt),
                _Abfrage.ErzeugeParameter("@kund_verbundnr", buchungsparameter.Kunde.kund_verbundnr),
                _Abfrage.ErzeugeParameter("@kund_kundenkarte", buchungsparameter.Kunde.kund_kundenkarte),
                _Abfrage.ErzeugeParameter("@kund_deleditor", buchungsparameter.Kunde.kund_deleditor),
                _Abfrage.ErzeugeParameter("@kund_deldat", buchungsparameter.Kunde.kund_deldat),
                _Abfrage.ErzeugeParameter("@Kund_Eigenschaft1", buchungsparameter.Kunde.kund_eigenschaft1),
                _Abfrage.ErzeugeParameter("@Kund_Eigenschaft2", buchungsparameter.Kunde.kund_eigenschaft2),
                _Abfrage.ErzeugeParameter("@Kund_Eigenschaft3", buchungsparameter.Kunde.kund_eigenschaft3),
                _Abfrage.ErzeugeParameter("@Kund_Eigenschaft4", buchungsparameter.Kunde.kund_eigenschaft4),
                _Abfrage.ErzeugeParameter("@Kund_Eigenschaft5", buchungsparameter.Kunde.kund_eigenschaft5),
                _Abfrage.ErzeugeParameter("@kund_KonzernNr", buchungsparameter.Kunde.kund_konzernnr),
                _Abfrage.ErzeugeParameter("@kund_dat_Erstkauf", buchungsparameter.Kunde.kund_dat_erstkauf),
                _Abfrage.ErzeugeParameter("@kund_total_Menge", buchungsparameter.Kunde.kund_total_menge),
                _Abfrage.ErzeugeParameter("@kund_total_Umsatz", buchungsparameter.Kunde.kund_total_umsatz),
                _Abfrage.ErzeugeParameter("@kund_USt_Ident", buchungsparameter.Kunde.kund_ust_ident),
                _Abfrage.ErzeugeParameter("@Kund_no_Mailing", buchungsparameter.Kunde.kund_no_mailing),
                _Abfrage.ErzeugeParameter("@kund_limit", buchungsparameter.Kunde.kund_limit),
				_Abfrage.ErzeugeParameter("@kund_key_fili", buchungsparameter.Kunde.kund_key_fili),
			};
			return ret;
		}
	}

	/// <summary>
	/// Writes one address per call, and KassenbonKundenanlage calls it once for each address of a
	/// customer. Having no constructor of its own, it relies on the base class's parameterless
	/// constructor.
	/// </summary>
	public class SpAusfuehrerImpKassAdresse : SpAusfuehrer<BuchungsparameterImpKassAdresse, Buchungsergebnis>, ISpAusfuehrerImpKassAdresse
	{
		protected override void _SetzeSpAufruf()
		{
			// Name of the procedure that writes one address record.
			_SpAufruf = "dbo.Sp_ImpKassAdresse";
		}

		protected override IDataParameter[] _ErzeugeParameter(GlobaleDefinitionen.ServerParameter serverParameter, BuchungsparameterImpKassAdresse buchungsparameter)
		{
			var ret = new[]
			{
				_Abfrage.ErzeugeParameter("@adre_mandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@adre_key_adre", buchungsparameter.Adresse.adre_key_adre),
                _Abfrage.ErzeugeParameter("@adre_ansart", buchungsparameter.Adresse.adre_ansart),
                _Abfrage.ErzeugeParameter("@adre_land", buchungsparameter.Adresse.adre_land),
                _Abfrage.ErzeugeParameter("@adre_anrede", buchungsparameter.Adresse.adre_anrede),
                _Abfrage.ErzeugeParameter("@adre_name1", buchungsparameter.Adresse.adre_name1),
                _Abfrage.ErzeugeParameter("@adre_name2", buchungsparameter.Adresse.adre_name2),
                _Abfrage.ErzeugeParameter("@adre_strasse", buchungsparameter.Adresse.adre_strasse),
                _Abfrage.ErzeugeParameter("@adre_plz", buchungsparameter.Adresse.adre_plz),
                _Abfrage.ErzeugeParameter("@adre_ort", buchungsparameter.Adresse.adre_ort),
                _Abfrage.ErzeugeParameter("@adre_plzpofa", buchungsparameter.Adresse.adre_plzpofa),
                _Abfrage.ErzeugeParameter("@adre_pofa", buchungsparameter.Adresse.adre_pofa),
                _Abfrage.ErzeugeParameter("@adre_telefon", buchungsparameter.Adresse.adre_telefon),
                _Abfrage.ErzeugeParameter("@adre_telefax", buchungsparameter.Adresse.adre_telefax),
                _Abfrage.ErzeugeParameter("@adre_internet", buchungsparameter.Adresse.adre_internet),
                _Abfrage.ErzeugeParameter("@adre_email", buchungsparameter.Adresse.adre_email),
                _Abfrage.ErzeugeParameter("@adre_editor", buchungsparameter.Adresse.adre_editor),
                _Abfrage.ErzeugeParameter("@adre_editdat", buchungsparameter.Adresse.adre_editdat),
                _Abfrage.ErzeugeParameter("@adre_typ", buchungsparameter.Adresse.adre_typ),
                _Abfrage.ErzeugeParameter("@adre_anre", buchungsparameter.Adresse.adre_anre),
                _Abfrage.ErzeugeParameter("@adre_Titel", buchungsparameter.Adresse.adre_titel),
                _Abfrage.ErzeugeParameter("@adre_infix", buchungsparameter.Adresse.adre_infix),
                _Abfrage.ErzeugeParameter("@adre_pofa_ort", buchungsparameter.Adresse.adre_pofa_ort),
                _Abfrage.ErzeugeParameter("@adre_Hausnummer", buchungsparameter.Adresse.adre_hausnummer),
                _Abfrage.ErzeugeParameter("@adre_Mobiltel", buchungsparameter.Adresse.adre_mobiltel),
                _Abfrage.ErzeugeParameter("@adre_Initials", buchungsparameter.Adresse.adre_initials),
                _Abfrage.ErzeugeParameter("@adre_firma", buchungsparameter.Adresse.adre_firma),
                _Abfrage.ErzeugeParameter("@adre_firma2", buchungsparameter.Adresse.adre_firma2),
                _Abfrage.ErzeugeParameter("@adre_kategorie", buchungsparameter.Adresse.adre_kategorie),
			};
			return ret;
		}
	}

}
