/*
 * Maps rows of the kabp table to Kabp objects and back by supplying SQL text, parameter arrays, a
 * key check and a row reader as overrides of DatenMapper<Kabp>. A row is identified by six
 * columns: kabp_bonpos, kabp_bonnr, kabp_key_kast, kabp_kasse, kabp_mandant and kabp_key_fili. The
 * single-row update, select and delete statements and the deletion parameter list all use exactly
 * these six. Insert and update share one parameter array built from the element's fields, so both
 * statements rely on the same parameter names. Loaded objects come back marked unchanged, and
 * validation messages come from a separate KabpPruefung check.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// The class holds no state of its own; everything it sets lives in inherited members such as
	/// _SqlUpdate, _SqlInsert, _SqlDelete and AktuelleFehlermeldungen.
	/// </summary>
	public class KabpMapper : DatenMapper<Kabp>, IKabpMapper
	{
		/// <summary>
		/// Assigns the update, insert and short-list statements; the single-row select, the delete
		/// statements and the select over all rows are assigned separately in
		/// _DefiniereGenerierteSqlStatements.
		/// </summary>
		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			// Sets every non-key column that the insert writes and matches the row by the six key
			// columns, which are never changed here. If key fields on an element are altered and
			// the element is then saved through this statement, it addresses the row holding the
			// new key values, not the row the element was loaded from.
			_SqlUpdate = @"
UPDATE kabp
   SET kabp_key_pers = @KabpKeyPers,
       kabp_bezeichnung = @KabpBezeichnung,
       kabp_posart = @KabpPosart,
       kabp_warengrp = @KabpWarengrp,
       kabp_anr = @KabpAnr,
       kabp_key_agru = @KabpKeyAgru,
       kabp_key_aaus = @KabpKeyAaus,
       kabp_pos_ref = @KabpPosRef,
       kabp_groesse = @KabpGroesse,
       kabp_menge = @KabpMenge,
       kabp_vk_soll = @KabpVkSoll,
       kabp_vk_akt = @KabpVkAkt,
       kabp_rabatt = @KabpRabatt,
       kabp_mwst = @KabpMwst,
       kabp_gesamt = @KabpGesamt,
       kabp_redgru = @KabpRedgru,
       kabp_reklgru = @KabpReklgru,
       kabp_set = @KabpSet,
       kabp_eingabe = @KabpEingabe,
       kabp_status = @KabpStatus,
       kabp_fehler = @KabpFehler,
       kabp_impstatus = @KabpImpstatus,
       kabp_rabatt_betrag = @KabpRabattBetrag,
       kabp_mwst_betrag = @KabpMwstBetrag,
       kabp_datumbis = @KabpDatumbis,
       kabp_memo1 = @KabpMemo1,
       kabp_memo2 = @KabpMemo2,
       kabp_Vkakt_Hauswaer = @KabpVkaktHauswaer,
       kabp_vksoll_hauswaer = @KabpVksollHauswaer,
       kabp_editor = @KabpEditor,
       kabp_editdat = @KabpEditdat,
       kabp_awal_key_fili = @KabpAwalKeyFili,
       kabp_awal_Kasse = @KabpAwalKasse,
       kabp_awal_key_Kast = @KabpAwalKeyKast,
       kabp_awal_Bonnr = @KabpAwalBonnr,
       kabp_awal_Bonpos = @KabpAwalBonpos,
       kabp_fexp_count = @KabpFexpCount,
       kabp_fexp_count_storno = @KabpFexpCountStorno,
       kabp_agru_prae = @KabpAgruPrae,
       kabp_agru_prwert = @KabpAgruPrwert,
       kabp_vk_ist = @KabpVkIst,
       kabp_vkist_hauswaer = @KabpVkistHauswaer,
       kabp_rundung = @KabpRundung,
       kabp_rundung_mwst = @KabpRundungMwst,
       kabp_vkist_gesamt = @KabpVkistGesamt,
       kabp_mwst_gesamt = @KabpMwstGesamt,
       kabp_vk_vksoll = @KabpVkVksoll,
       kabp_direktbuchung = @KabpDirektbuchung,
       kabp_zugabe = @KabpZugabe,
       kabp_tbst_was = @KabpTbstWas,
       kabp_tbst_wo = @KabpTbstWo,
       kabp_hat_ersatz = @KabpHatErsatz,
       kabp_retourennummer = @KabpRetourennummer,
       kabp_lagerretoure = @KabpLagerretoure,
       kabp_gwv = @KabpGwv,
       kabp_mwst_typ = @KabpMwstTyp,
       kabp_basispreis = @KabpBasispreis
 WHERE kabp_bonpos = @KabpBonpos
   AND kabp_bonnr = @KabpBonnr
   AND kabp_key_kast = @KabpKeyKast
   AND kabp_kasse = @KabpKasse
   AND kabp_mandant = @KabpMandant
   AND kabp_key_fili = @KabpKeyFili";

			// Writes all 63 listed columns, key columns included. kabp_anlagedatum is not among
			// them, so this mapper supplies no value for it when a row is created, even though the
			// reader expects it.
			_SqlInsert = @"
INSERT kabp (kabp_bonpos, kabp_bonnr, kabp_key_kast, kabp_kasse,
  kabp_mandant, kabp_key_fili, kabp_key_pers, kabp_bezeichnung,
  kabp_posart, kabp_warengrp, kabp_anr, kabp_key_agru,
  kabp_key_aaus, kabp_pos_ref, kabp_groesse, kabp_menge,
  kabp_vk_soll, kabp_vk_akt, kabp_rabatt, kabp_mwst,
  kabp_gesamt, kabp_redgru, kabp_reklgru, kabp_set,
  kabp_eingabe, kabp_status, kabp_fehler, kabp_impstatus,
  kabp_rabatt_betrag, kabp_mwst_betrag, kabp_datumbis, kabp_memo1,
  kabp_memo2, kabp_Vkakt_Hauswaer, kabp_vksoll_hauswaer, kabp_editor,
  kabp_editdat, kabp_awal_key_fili, kabp_awal_Kasse, kabp_awal_key_Kast,
  kabp_awal_Bonnr, kabp_awal_Bonpos, kabp_fexp_count, kabp_fexp_count_storno,
  kabp_agru_prae, kabp_agru_prwert, kabp_vk_ist, kabp_vkist_hauswaer,
  kabp_rundung, kabp_rundung_mwst, kabp_vkist_gesamt, kabp_mwst_gesamt,
  kabp_vk_vksoll, kabp_direktbuchung, kabp_zugabe, kabp_tbst_was,
  kabp_tbst_wo, kabp_hat_ersatz, kabp_retourennummer, kabp_lagerretoure,
  kabp_gwv, kabp_mwst_typ, kabp_basispreis) VALUES (@KabpBonpos, @KabpBonnr, @KabpKeyKast, @KabpKasse,
  @KabpMandant, @KabpKeyFili, @KabpKeyPers, @KabpBezeichnung,
  @KabpPosart, @KabpWarengrp, @KabpAnr, @KabpKeyAgru,
  @KabpKeyAaus, @KabpPosRef, @KabpGroesse, @KabpMenge,
  @KabpVkSoll, @KabpVkAkt, @KabpRabatt, @KabpMwst,
  @KabpGesamt, @KabpRedgru, @KabpReklgru, @KabpSet,
  @KabpEingabe, @KabpStatus, @KabpFehler, @KabpImpstatus,
  @KabpRabattBetrag, @KabpMwstBetrag, @KabpDatumbis, @KabpMemo1,
  @KabpMemo2, @KabpVkaktHauswaer, @KabpVksollHauswaer, @KabpEditor,
  @KabpEditdat, @KabpAwalKeyFili, @KabpAwalKasse, @KabpAwalKeyKast,
  @KabpAwalBonnr, @KabpAwalBonpos, @KabpFexpCount, @KabpFexpCountStorno,
  @KabpAgruPrae, @KabpAgruPrwert, @KabpVkIst, @KabpVkistHauswaer,
  @KabpRundung, @KabpRundungMwst, @KabpVkistGesamt, @KabpMwstGesamt,
  @KabpVkVksoll, @KabpDirektbuchung, @KabpZugabe, @KabpTbstWas,
  @KabpTbstWo, @KabpHatErsatz, @KabpRetourennummer, @KabpLagerretoure,
  @KabpGwv, @KabpMwstTyp, @KabpBasispreis)";

			// Returns only the kabp_mandant column for rows of one @Mandant, so each result row
			// carries nothing beyond that value.
			_SqlSelectKurzliste = @"SELECT kabp_mandant FROM dbo.kabp WHERE kabp_mandant = @Mandant";
		}

		/// <summary>
		/// Builds the parameters used by both _SqlInsert and _SqlUpdate. Each name must match a
		/// placeholder in both statements, so a column added to either statement needs its
		/// parameter added here as well.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kabp element)
		{
			// The six key parameters come first, and the same six names reappear in
			// _ErstelleParameterListeFuerLoeschung. Element properties are passed as they are,
			// with no conversion or range check in this method.
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@KabpBonpos", element.kabp_bonpos),
				Abfragen.ErzeugeParameter("@KabpBonnr", element.kabp_bonnr),
				Abfragen.ErzeugeParameter("@KabpKeyKast", element.kabp_key_kast),
				Abfragen.ErzeugeParameter("@KabpKasse", element.kabp_kasse),
				Abfragen.ErzeugeParameter("@KabpMandant", element.kabp_mandant),
				Abfragen.ErzeugeParameter("@KabpKeyFili", element.kabp_key_fili),
				Abfragen.ErzeugeParameter("@KabpKeyPers", element.kabp_key_pers),
				Abfragen.ErzeugeParameter("@KabpBezeichnung", element.kabp_bezeichnung),
				Abfragen.ErzeugeParameter("@KabpPosart", element.kabp_posart),
				Abfragen.ErzeugeParameter("@KabpWarengrp", element.kabp_warengrp),
				Abfragen.ErzeugeParameter("@KabpAnr", element.kabp_anr),
				Abfragen.ErzeugeParameter("@KabpKeyAgru", element.kabp_key_agru),
				Abfragen.ErzeugeParameter("@KabpKeyAaus", element.kabp_key_aaus),
				Abfragen.ErzeugeParameter("@KabpPosRef", element.kabp_pos_ref),
				Abfragen.ErzeugeParameter("@KabpGroesse", element.kabp_groesse),
				Abfragen.ErzeugeParameter("@KabpMenge", element.kabp_menge),
				Abfragen.ErzeugeParameter("@KabpVkSoll", element.kabp_vk_soll),
				Abfragen.ErzeugeParameter("@KabpVkAkt", element.kabp_vk_akt),
				Abfragen.ErzeugeParameter("@KabpRabatt", element.kabp_rabatt),
				Abfragen.ErzeugeParameter("@KabpMwst", element.kabp_mwst),
				Abfragen.ErzeugeParameter("@KabpGesamt", element.kabp_gesamt),
				Abfragen.ErzeugeParameter("@KabpRedgru", element.kabp_redgru),
				Abfragen.ErzeugeParameter("@KabpReklgru", element.kabp_reklgru),
				Abfragen.ErzeugeParameter("@KabpSet", element.kabp_set),
				Abfragen.ErzeugeParameter("@KabpEingabe", element.kabp_eingabe),
				Abfragen.ErzeugeParameter("@KabpStatus", element.kabp_status),
				Abfragen.ErzeugeParameter("@KabpFehler", element.kabp_fehler),
				Abfragen.ErzeugeParameter("@KabpImpstatus", element.kabp_impstatus),
				Abfragen.ErzeugeParameter("@KabpRabattBetrag", element.kabp_rabatt_betrag),
				Abfragen.ErzeugeParameter("@KabpMwstBetrag", element.kabp_mwst_betrag),
				Abfragen.ErzeugeParameter("@KabpDatumbis", element.kabp_datumbis),
				Abfragen.ErzeugeParameter("@KabpMemo1", element.kabp_memo1),
				Abfragen.ErzeugeParameter("@KabpMemo2", element.kabp_memo2),
				Abfragen.ErzeugeParameter("@KabpVkaktHauswaer", element.kabp_vkakt_hauswaer),
				Abfragen.ErzeugeParameter("@KabpVksollHauswaer", element.kabp_vksoll_hauswaer),
				Abfragen.ErzeugeParameter("@KabpEditor", element.kabp_editor),
				Abfragen.ErzeugeParameter("@KabpEditdat", element.kabp_editdat),
				Abfragen.ErzeugeParameter("@KabpAwalKeyFili", element.kabp_awal_key_fili),
				Abfragen.ErzeugeParameter("@KabpAwalKasse", element.kabp_awal_kasse),
				Abfragen.ErzeugeParameter("@KabpAwalKeyKast", element.kabp_awal_key_kast),
				Abfragen.ErzeugeParameter("@KabpAwalBonnr", element.kabp_awal_bonnr),
				Abfragen.ErzeugeParameter("@KabpAwalBonpos", element.kabp_awal_bonpos),
				Abfragen.ErzeugeParameter("@KabpFexpCount", element.kabp_fexp_count),
				Abfragen.ErzeugeParameter("@KabpFexpCountStorno", element.kabp_fexp_count_storno),
				Abfragen.ErzeugeParameter("@KabpAgruPrae", element.kabp_agru_prae),
				Abfragen.ErzeugeParameter("@KabpAgruPrwert", element.kabp_agru_prwert),
				Abfragen.ErzeugeParameter("@KabpVkIst", element.kabp_vk_ist),
				Abfragen.ErzeugeParameter("@KabpVkistHauswaer", element.kabp_vkist_hauswaer),
				Abfragen.ErzeugeParameter("@KabpRundung", element.kabp_rundung),
				Abfragen.ErzeugeParameter("@KabpRundungMwst", element.kabp_rundung_mwst),
				Abfragen.ErzeugeParameter("@KabpVkistGesamt", element.kabp_vkist_gesamt),
				Abfragen.ErzeugeParameter("@KabpMwstGesamt", element.kabp_mwst_gesamt),
				Abfragen.ErzeugeParameter("@KabpVkVksoll", element.kabp_vk_vksoll),
				Abfragen.ErzeugeParameter("@KabpDirektbuchung", element.kabp_direktbuchung),
				Abfragen.ErzeugeParameter("@KabpZugabe", element.kabp_zugabe),
				Abfragen.ErzeugeParameter("@KabpTbstWas", element.kabp_tbst_was),
				Abfragen.ErzeugeParameter("@KabpTbstWo", element.kabp_tbst_wo),
				Abfragen.ErzeugeParameter("@KabpHatErsatz", element.kabp_hat_ersatz),
				Abfragen.ErzeugeParameter("@KabpRetourennummer", element.kabp_retourennummer),
				Abfragen.ErzeugeParameter("@KabpLagerretoure", element.kabp_lagerretoure),
				Abfragen.ErzeugeParameter("@KabpGwv", element.kabp_gwv),
				Abfragen.ErzeugeParameter("@KabpMwstTyp", element.kabp_mwst_typ),
				Abfragen.ErzeugeParameter("@KabpBasispreis", element.kabp_basispreis)
			};
		}

		/// <summary>
		/// Assigns the statements that select all rows, select one row and delete rows, either by
		/// full key or by mandant alone.
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements()
		{
			// Loads every column of every row whose kabp_mandant equals @Mandant. That parameter
			// is not created anywhere in this class.
			_SqlSelectAlle = @"SELECT * FROM dbo.kabp WHERE kabp_mandant = @Mandant";

			// Looks up a single row by the full six-column key, using the same WHERE clause as the
			// update and the delete.
			_SqlSelectEinen =
				@"SELECT *
  FROM kabp
 WHERE kabp_bonpos = @KabpBonpos
   AND kabp_bonnr = @KabpBonnr
   AND kabp_key_kast = @KabpKeyKast
   AND kabp_kasse = @KabpKasse
   AND kabp_mandant = @KabpMandant
   AND kabp_key_fili = @KabpKeyFili";

			// Deletes by the six key values that _ErstelleParameterListeFuerLoeschung supplies;
			// the parameter names must stay in step with that method.
			_SqlDelete =
				@"DELETE FROM kabp
 WHERE kabp_bonpos = @KabpBonpos
   AND kabp_bonnr = @KabpBonnr
   AND kabp_key_kast = @KabpKeyKast
   AND kabp_kasse = @KabpKasse
   AND kabp_mandant = @KabpMandant
   AND kabp_key_fili = @KabpKeyFili";
			// Removes every row of one mandant, whatever the other five key columns hold. For
			// example, @Mandant = 1 clears all kabp rows with kabp_mandant 1.
			_SqlDeleteFuerFilter = @"DELETE FROM kabp WHERE kabp_mandant = @Mandant";
		}

		/// <summary>
		/// Runs before saving to reject elements with unusable key values. Only two of the six key
		/// fields are checked.
		/// </summary>
		protected override void _PruefeSchluesselFelder(Kabp element)
		{
			// Rejects zero or a negative value in kabp_kasse or kabp_mandant. A zero kabp_bonpos,
			// kabp_bonnr, kabp_key_kast or kabp_key_fili passes this check.
			if( (element.kabp_kasse <= 0) ||
				(element.kabp_mandant <= 0) ) {
				// The exception carries neither a message nor a parameter name. For kabp_kasse = 3
				// and kabp_mandant = 0 it is thrown, and the caller cannot tell from it which
				// field failed.
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Builds a Kabp from the current record by reading each column by name through
		/// _ErmittleWert. The type argument chosen for each column has to fit the property it
		/// fills, for example byte for kabp_kasse and decimal? for kabp_vk_soll.
		/// </summary>
		public override Kabp ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// Unlike the insert and update statements, this also reads kabp_anlagedatum. Status is
			// set to ElementStatus.Unveraendert, so a freshly read object starts out as unchanged.
			// Mixed-case names such as kabp_Vkakt_Hauswaer and kabp_awal_Kasse are spelled the
			// same way the SQL statements spell them.
			return new Kabp
			{
				kabp_bonpos = _ErmittleWert<int>(datensatz, "kabp_bonpos"),
				kabp_bonnr = _ErmittleWert<int>(datensatz, "kabp_bonnr"),
				kabp_key_kast = _ErmittleWert<int>(datensatz, "kabp_key_kast"),
				kabp_kasse = _ErmittleWert<byte>(datensatz, "kabp_kasse"),
				kabp_mandant = _ErmittleWert<byte>(datensatz, "kabp_mandant"),
				kabp_key_fili = _ErmittleWert<int>(datensatz, "kabp_key_fili"),
				kabp_key_pers = _ErmittleWert<int>(datensatz, "kabp_key_pers"),
				kabp_bezeichnung = _ErmittleWert<string>(datensatz, "kabp_bezeichnung"),
				kabp_posart = _ErmittleWert<byte?>(datensatz, "kabp_posart"),
				kabp_warengrp = _ErmittleWert<string>(datensatz, "kabp_warengrp"),
				kabp_anr = _ErmittleWert<string>(datensatz, "kabp_anr"),
				kabp_key_agru = _ErmittleWert<int?>(datensatz, "kabp_key_agru"),
				kabp_key_aaus = _ErmittleWert<byte?>(datensatz, "kabp_key_aaus"),
				kabp_pos_ref = _ErmittleWert<byte?>(datensatz, "kabp_pos_ref"),
				kabp_groesse = _ErmittleWert<string>(datensatz, "kabp_groesse"),
				kabp_menge = _ErmittleWert<int?>(datensatz, "kabp_menge"),
				kabp_vk_soll = _ErmittleWert<decimal?>(datensatz, "kabp_vk_soll"),
				kabp_vk_akt = _ErmittleWert<decimal>(datensatz, "kabp_vk_akt"),
				kabp_rabatt = _ErmittleWert<string>(datensatz, "kabp_rabatt"),
				kabp_mwst = _ErmittleWert<decimal?>(datensatz, "kabp_mwst"),
				kabp_gesamt = _ErmittleWert<decimal?>(datensatz, "kabp_gesamt"),
				kabp_redgru = _ErmittleWert<string>(datensatz, "kabp_redgru"),
				kabp_reklgru = _ErmittleWert<string>(datensatz, "kabp_reklgru"),
				kabp_set = _ErmittleWert<bool?>(datensatz, "kabp_set"),
				kabp_eingabe = _ErmittleWert<string>(datensatz, "kabp_eingabe"),
				kabp_status = _ErmittleWert<byte>(datensatz, "kabp_status"),
				kabp_fehler = _ErmittleWert<short?>(datensatz, "kabp_fehler"),
				kabp_impstatus = _ErmittleWert<byte?>(datensatz, "kabp_impstatus"),
				kabp_rabatt_betrag = _ErmittleWert<decimal>(datensatz, "kabp_rabatt_betrag"),
				kabp_mwst_betrag = _ErmittleWert<decimal>(datensatz, "kabp_mwst_betrag"),
				kabp_datumbis = _ErmittleWert<DateTime?>(datensatz, "kabp_datumbis"),
				kabp_memo1 = _ErmittleWert<string>(datensatz, "kabp_memo1"),
				kabp_memo2 = _ErmittleWert<string>(datensatz, "kabp_memo2"),
				kabp_vkakt_hauswaer = _ErmittleWert<decimal>(datensatz, "kabp_Vkakt_Hauswaer"),
				kabp_vksoll_hauswaer = _ErmittleWert<decimal>(datensatz, "kabp_vksoll_hauswaer"),
				kabp_editor = _ErmittleWert<short>(datensatz, "kabp_editor"),
				kabp_editdat = _ErmittleWert<DateTime>(datensatz, "kabp_editdat"),
				kabp_awal_key_fili = _ErmittleWert<int?>(datensatz, "kabp_awal_key_fili"),
				kabp_awal_kasse = _ErmittleWert<byte?>(datensatz, "kabp_awal_Kasse"),
				kabp_awal_key_kast = _ErmittleWert<int?>(datensatz, "kabp_awal_key_Kast"),
				kabp_awal_bonnr = _ErmittleWert<int?>(datensatz, "kabp_awal_Bonnr"),
				kabp_awal_bonpos = _ErmittleWert<int?>(datensatz, "kabp_awal_Bonpos"),
				kabp_fexp_count = _ErmittleWert<short>(datensatz, "kabp_fexp_count"),
				kabp_fexp_count_storno = _ErmittleWert<short>(datensatz, "kabp_fexp_count_storno"),
				kabp_agru_prae = _ErmittleWert<string>(datensatz, "kabp_agru_prae"),
				kabp_agru_prwert = _ErmittleWert<decimal?>(datensatz, "kabp_agru_prwert"),
				kabp_vk_ist = _ErmittleWert<decimal>(datensatz, "kabp_vk_ist"),
				kabp_vkist_hauswaer = _ErmittleWert<decimal>(datensatz, "kabp_vkist_hauswaer"),
				kabp_rundung = _ErmittleWert<decimal>(datensatz, "kabp_rundung"),
				kabp_rundung_mwst = _ErmittleWert<decimal>(datensatz, "kabp_rundung_mwst"),
				kabp_vkist_gesamt = _ErmittleWert<decimal>(datensatz, "kabp_vkist_gesamt"),
				kabp_mwst_gesamt = _ErmittleWert<decimal>(datensatz, "kabp_mwst_gesamt"),
				kabp_vk_vksoll = _ErmittleWert<decimal>(datensatz, "kabp_vk_vksoll"),
				kabp_direktbuchung = _ErmittleWert<bool>(datensatz, "kabp_direktbuchung"),
				kabp_zugabe = _ErmittleWert<byte>(datensatz, "kabp_zugabe"),
				kabp_tbst_was = _ErmittleWert<int?>(datensatz, "kabp_tbst_was"),
				kabp_tbst_wo = _ErmittleWert<int?>(datensatz, "kabp_tbst_wo"),
				kabp_hat_ersatz = _ErmittleWert<bool>(datensatz, "kabp_hat_ersatz"),
				kabp_retourennummer = _ErmittleWert<string>(datensatz, "kabp_retourennummer"),
				kabp_lagerretoure = _ErmittleWert<bool>(datensatz, "kabp_lagerretoure"),
				kabp_gwv = _ErmittleWert<bool>(datensatz, "kabp_gwv"),
				kabp_mwst_typ = _ErmittleWert<short>(datensatz, "kabp_mwst_typ"),
				kabp_basispreis = _ErmittleWert<decimal>(datensatz, "kabp_basispreis"),
				kabp_anlagedatum = _ErmittleWert<DateTime>(datensatz, "kabp_anlagedatum"),
				Status = ElementStatus.Unveraendert
			};
		}

		/// <summary>
		/// Supplies only the six key values that the WHERE clause of _SqlDelete needs. All other
		/// fields of the element are ignored.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kabp element)
		{
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@KabpBonpos", element.kabp_bonpos),
				Abfragen.ErzeugeParameter("@KabpBonnr", element.kabp_bonnr),
				Abfragen.ErzeugeParameter("@KabpKeyKast", element.kabp_key_kast),
				Abfragen.ErzeugeParameter("@KabpKasse", element.kabp_kasse),
				Abfragen.ErzeugeParameter("@KabpMandant", element.kabp_mandant),
				Abfragen.ErzeugeParameter("@KabpKeyFili", element.kabp_key_fili)
			};
		}

		/// <summary>
		/// Runs a new KabpPruefung on the element and assigns its result to
		/// AktuelleFehlermeldungen. The assignment replaces whatever messages were stored for an
		/// earlier element.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Kabp element)
		{
			AktuelleFehlermeldungen = new KabpPruefung().Pruefe(element);
		}
	}
}
