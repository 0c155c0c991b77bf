/*
 * Builds the parameter lists for two stored procedures that store one receipt position (Kabp). A
 * shared base creates the common parameters and names each one with the prefix in Kuerzel. Each
 * subclass sets its procedure name and prefix in _SetzeSpAufruf and then appends seven more
 * parameters whose names differ between the procedures. Running the procedure is inherited from
 * SpAusfuehrer. _ErzeugeParameter needs Kuerzel to be set before it runs.
 */
using System;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Kasse;

namespace ElvoNex.Kasse
{
	public abstract class SpAusfuehrerKassenbonPositionBasis : SpAusfuehrer<BuchungsparameterKassenbonPosition,Buchungsergebnis>, ISpAusfuehrerKassenbonPositionBasis
	{
		protected string Kuerzel;

		protected SpAusfuehrerKassenbonPositionBasis(IAbfragenAusfuehrer ausfuehrer) : base(ausfuehrer)
		{
		}

		protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, BuchungsparameterKassenbonPosition buchungsparameter)
		{
			return new IDataParameter[]
			{
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_mandant",serverParameter.Mandant),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_key_fili",buchungsparameter.Position.kabp_key_fili),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_kasse",buchungsparameter.Position.kabp_kasse),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_key_kast",buchungsparameter.Position.kabp_key_kast),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_bonnr",buchungsparameter.Position.kabp_bonnr),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_bonpos",buchungsparameter.Position.kabp_bonpos),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_key_pers",buchungsparameter.Position.kabp_key_pers),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_bezeichnung",buchungsparameter.Position.kabp_bezeichnung),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_posart",buchungsparameter.Position.kabp_posart),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_warengrp",buchungsparameter.Position.kabp_warengrp),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_anr",buchungsparameter.Position.kabp_anr),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_key_agru",buchungsparameter.Position.kabp_key_agru ?? 0),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_key_aaus",buchungsparameter.Position.kabp_key_aaus ?? 0),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_pos_ref",buchungsparameter.Position.kabp_pos_ref),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_groesse",buchungsparameter.Position.kabp_groesse),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_menge",buchungsparameter.Position.kabp_menge),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_vk_soll",buchungsparameter.Position.kabp_vk_soll),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_vk_akt",buchungsparameter.Position.kabp_vk_akt),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_rabatt",buchungsparameter.Position.kabp_rabatt),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_mwst",buchungsparameter.Position.kabp_mwst),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_gesamt",buchungsparameter.Position.kabp_gesamt),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_redgru",buchungsparameter.Position.kabp_redgru),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_reklgru",buchungsparameter.Position.kabp_reklgru),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_set",buchungsparameter.Position.kabp_set),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_eingabe",buchungsparameter.Position.kabp_eingabe),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_status",buchungsparameter.Position.kabp_status),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_fehler",buchungsparameter.Position.kabp_fehler),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_rabatt_betrag",buchungsparameter.Position.kabp_rabatt_betrag ?? 0),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_mwst_betrag",buchungsparameter.Position.kabp_mwst_betrag ?? 0),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_datumbis",buchungsparameter.Position.kabp_datumbis),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_memo1",buchungsparameter.Position.kabp_memo1),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_memo2",buchungsparameter.Position.kabp_memo2),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_editor",buchungsparameter.Position.kabp_editor),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_editdat",buchungsparameter.Position.kabp_editdat),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_vkakt_hauswaer",buchungsparameter.Position.kabp_vkakt_hauswaer),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_vksoll_hauswaer",buchungsparameter.Position.kabp_vksoll_hauswaer),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_vk_ist",buchungsparameter.Position.kabp_vk_ist),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_vkist_hauswaer",buchungsparameter.Position.kabp_vkist_hauswaer),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_rundung",buchungsparameter.Position.kabp_rundung),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_rundung_mwst",buchungsparameter.Position.kabp_rundung_mwst),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_vkist_gesamt",buchungsparameter.Position.kabp_vkist_gesamt),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_mwst_gesamt",buchungsparameter.Position.kabp_mwst_gesamt),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_vk_vksoll",buchungsparameter.Position.kabp_vk_vksoll),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_direktbuchung",buchungsparameter.Position.kabp_direktbuchung),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_zugabe",buchungsparameter.Position.kabp_zugabe),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_tbst_was",buchungsparameter.Position.kabp_tbst_was),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_tbst_wo",buchungsparameter.Position.kabp_tbst_wo),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_hat_ersatz",buchungsparameter.Position.kabp_hat_ersatz),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_retourennummer",buchungsparameter.Position.kabp_retourennummer),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_lagerretoure",buchungsparameter.Position.kabp_lagerretoure),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_gwv",buchungsparameter.Position.kabp_gwv),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_mwst_typ",buchungsparameter.Position.kabp_mwst_typ),
				_Abfrage.ErzeugeParameter($"@{Kuerzel}_basispreis",buchungsparameter.Position.kabp_basispreis),
				_Abfrage.ErzeugeParameter("@Referenz",_ErmittleReferenz(buchungsparameter.Position)),
				_Abfrage.ErzeugeParameter("@lPraemienberechnet","1")
			};
		}

		private object _ErmittleReferenz(Kabp pos)
		{
			// Joins Mandant, kabp_key_fili, kabp_kasse, kabp_key_kast, kabp_bonnr and kabp_bonpos
			// with dots. For example 1, 2, 3, 4, 55, 6 gives "1.2.3.4.55.6". A null part becomes
			// an empty segment, as in "1..3.4.55.6". Trim removes only outer whitespace.
			return $"{pos.Mandant}.{pos.kabp_key_fili}.{pos.kabp_kasse}.{pos.kabp_key_kast}.{pos.kabp_bonnr}.{pos.kabp_bonpos}".Trim();
		}
	}

	public class SpAusfuehrerKassenbonInsertKlbp : SpAusfuehrerKassenbonPositionBasis
	{
		/// <summary>
		/// Parameterless use creates its own AbfragenAusfuehrer. The other constructor lets a
		/// caller pass one in.
		/// </summary>
		public SpAusfuehrerKassenbonInsertKlbp() : this(new AbfragenAusfuehrer())
		{
		}

		public SpAusfuehrerKassenbonInsertKlbp(IAbfragenAusfuehrer ausfuehrer) : base(ausfuehrer)
		{
		}

		protected override void _SetzeSpAufruf()
		{
			_SpAufruf = "dbo.SWR_Insert_klbp";
			// The prefix must match the parameter names of the procedure set just above. Changing
			// only one of them misnames every common parameter.
			Kuerzel = "klbp";
		}

		protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, BuchungsparameterKassenbonPosition buchungsparameter)
		{
			// The base list comes first. Concat keeps that order and puts the seven extras at the
			// end.
			var parameter = base._ErzeugeParameter(serverParameter, buchungsparameter);
			var hilf = new[]
						{
							_Abfrage.ErzeugeParameter("@klbp_awal_key_fili",buchungsparameter.Position.kabp_awal_key_fili),
							_Abfrage.ErzeugeParameter("@klbp_awal_kasse",buchungsparameter.Position.kabp_awal_kasse),
							_Abfrage.ErzeugeParameter("@klbp_awal_key_kast",buchungsparameter.Position.kabp_awal_key_kast),
							_Abfrage.ErzeugeParameter("@klbp_awal_bonnr",buchungsparameter.Position.kabp_awal_bonnr),
							_Abfrage.ErzeugeParameter("@klbp_awal_bonpos",buchungsparameter.Position.kabp_awal_bonpos),
							_Abfrage.ErzeugeParameter("@klbp_agru_prwert",buchungsparameter.Position.kabp_agru_prwert),
							_Abfrage.ErzeugeParameter("@klbp_agru_prae",buchungsparameter.Position.kabp_agru_prae)
						};

			// ToArray builds a new array and leaves the base array unchanged.
			return parameter.Concat(hilf).ToArray();
		}
	}

	public class SpAusfuehrerKassenbonPosition : SpAusfuehrerKassenbonPositionBasis
	{
		/// <summary>
		/// Parameterless use creates its own AbfragenAusfuehrer, as in the other subclass.
		/// </summary>
		public SpAusfuehrerKassenbonPosition() : this(new AbfragenAusfuehrer())
		{
		}

		public SpAusfuehrerKassenbonPosition(IAbfragenAusfuehrer ausfuehrer) : base(ausfuehrer)
		{
		}

		protected override void _SetzeSpAufruf()
		{
			_SpAufruf = "dbo.Sp_ImpKassBonPos";
			// The kabp prefix matches the names of the Kabp fields. The extras below do not use
			// it.
			Kuerzel = "kabp";
		}

		protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, BuchungsparameterKassenbonPosition buchungsparameter)
		{
			// Same order as in the other subclass: common parameters first, then the seven extras.
			var parameter = base._ErzeugeParameter(serverParameter, buchungsparameter);
			var hilf = new[]
						{
							_Abfrage.ErzeugeParameter("@Awal_key_fili",buchungsparameter.Position.kabp_awal_key_fili),
							_Abfrage.ErzeugeParameter("@Awal_kasse",buchungsparameter.Position.kabp_awal_kasse),
							_Abfrage.ErzeugeParameter("@Awal_key_kast",buchungsparameter.Position.kabp_awal_key_kast),
							_Abfrage.ErzeugeParameter("@Awal_BonNr",buchungsparameter.Position.kabp_awal_bonnr),
							_Abfrage.ErzeugeParameter("@Awal_BonPos",buchungsparameter.Position.kabp_awal_bonpos),
							_Abfrage.ErzeugeParameter("@nKabpAgruPrwert",  buchungsparameter.Position.kabp_agru_prwert),
							_Abfrage.ErzeugeParameter("@cKabpAgruPrae",buchungsparameter.Position.kabp_agru_prae)
						};

			// Returns a new array with the base parameters followed by the extras.
			return parameter.Concat(hilf).ToArray();
		}
	}
}
