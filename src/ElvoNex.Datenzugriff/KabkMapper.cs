/*
 * Maps rows of the kabk table to Kabk objects and back by supplying the SQL text, parameter lists
 * and checks that the DatenMapper base class takes through its overrides. A row is identified by
 * five key columns: bonnr, key_kast, kasse, mandant and key_fili. The single-row select, the
 * delete and the update all filter on exactly these five. Reading goes through
 * ErzeugeDatenObjektAus, which turns one record into a Kabk, and writing goes through
 * _ErstelleParameterListeFuerSpeicherung, whose 36 named parameters feed both the insert and the
 * update. The list query, the short-list query and the filtered delete are scoped by a single
 * @Mandant parameter instead of the full key.
 */
using System;
using System.Data;
using ElvoNex.Backend.Datenbank;
using ElvoNex.Datenbank.SqlClient;
using GlobaleDefinitionen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Kasse;
using GlobaleDefinitionen;
using ElvoNex.Tools.Logging;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The SQL column lists, the reader and the two parameter builders must stay in step. A column
    /// added to the table needs an entry in the insert, the update, ErzeugeDatenObjektAus and the
    /// save parameter list, or it will not be written or not be read back.
    /// </summary>
    public class KabkMapper : DatenMapper<Kabk>, IKabkMapper
    {
        /// <summary>
        /// Only the short-list query is defined here. It filters the same way as _SqlSelectAlle, so
        /// it yields one row per record of the given mandant, but each row carries only the
        /// kabk_mandant column.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste
                = "SELECT kabk_mandant FROM dbo.kabk WHERE kabk_mandant = @Mandant";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The placeholder here is @Mandant, not @KabkMandant as in the key-based statements.
            // Whoever supplies parameters for the list and filter queries must use this name.
            _SqlSelectAlle 
                =  "SELECT * FROM dbo.kabk WHERE kabk_mandant = @Mandant";
            
            // Fetches by the full five-column key. Its placeholder names are the same five that
            // _ErstelleParameterListeFuerLoeschung builds.
            _SqlSelectEinen  
                =  "SELECT * " 
                +  "FROM kabk " 
                +  "WHERE kabk_bonnr = @KabkBonnr " 
                +  "  AND kabk_key_kast = @KabkKeyKast " 
                +  "  AND kabk_kasse = @KabkKasse " 
                +  "  AND kabk_mandant = @KabkMandant " 
                +  "  AND kabk_key_fili = @KabkKeyFili";
            
            // Uses the same five-column key as _SqlSelectEinen, so only rows matching all five
            // values are removed. A row that differs in any one key value, for example another
            // kabk_kasse, stays untouched.
            _SqlDelete  
                =  "DELETE FROM kabk " 
                +  "WHERE kabk_bonnr = @KabkBonnr " 
                +  "  AND kabk_key_kast = @KabkKeyKast " 
                +  "  AND kabk_kasse = @KabkKasse " 
                +  "  AND kabk_mandant = @KabkMandant " 
                +  "  AND kabk_key_fili = @KabkKeyFili";
                        
            // Sets the 31 non-key columns and matches on the five key columns, which this
            // statement never changes. If a key field of a loaded object is altered, the update
            // therefore targets another row or none at all. Together, the SET and WHERE
            // placeholders use all 36 parameters of the save list.
            _SqlUpdate  
                =  " UPDATE kabk " 
                +  "   SET kabk_bonart = @KabkBonart, " 
                +  "       kabk_rechnr = @KabkRechnr, " 
                +  "       kabk_key_kund = @KabkKeyKund, " 
                +  "       kabk_key_pers = @KabkKeyPers, " 
                +  "       kabk_redgru = @KabkRedgru, " 
                +  "       kabk_schulungsmodus = @KabkSchulungsmodus, " 
                +  "       kabk_positionen = @KabkPositionen, " 
                +  "       kabk_bonsumme = @KabkBonsumme, " 
                +  "       kabk_offen = @KabkOffen, " 
                +  "       kabk_bonendsumme = @KabkBonendsumme, " 
                +  "       kabk_bonrabatt = @KabkBonrabatt, " 
                +  "       kabk_zahlungspos = @KabkZahlungspos, " 
                +  "       kabk_gruppiert = @KabkGruppiert, " 
                +  "       kabk_datum = @KabkDatum, " 
                +  "       kabk_status = @KabkStatus, " 
                +  "       kabk_rabatt_betrag = @KabkRabattBetrag, " 
                +  "       kabk_key_fili2 = @KabkKeyFili2, " 
                +  "       kabk_bonnr2 = @KabkBonnr2, " 
                +  "       kabk_ansart = @KabkAnsart, " 
                +  "       kabk_bank = @KabkBank, " 
                +  "       kabk_wetter = @KabkWetter, " 
                +  "       kabk_memo1 = @KabkMemo1, " 
                +  "       kabk_memo2 = @KabkMemo2, " 
                +  "       kabk_editor = @KabkEditor, " 
                +  "       kabk_editdat = @KabkEditdat, " 
                +  "       kabk_gedruckt = @KabkGedruckt, " 
                +  "       kabk_fexp_counter = @KabkFexpCounter, " 
                +  "       kabk_fexp_count_storno = @KabkFexpCountStorno, " 
                +  "       kabk_key_kdap = @KabkKeyKdap, " 
                +  "       kabk_bonendsumme_storno = @KabkBonendsummeStorno, " 
                +  "       kabk_rabatt_betrag_storno = @KabkRabattBetragStorno " 
                +  " WHERE kabk_bonnr = @KabkBonnr " 
                +  "   AND kabk_key_kast = @KabkKeyKast " 
                +  "   AND kabk_kasse = @KabkKasse " 
                +  "   AND kabk_mandant = @KabkMandant " 
                +  "   AND kabk_key_fili = @KabkKeyFili";            
            
            // Writes all 36 columns, key columns included. Each placeholder here needs a
            // same-named entry in _ErstelleParameterListeFuerSpeicherung, which lists the columns
            // in the same order.
            _SqlInsert  
                =  "INSERT kabk (kabk_bonnr, kabk_key_kast, kabk_kasse, kabk_mandant,  " 
                +  "  kabk_key_fili, kabk_bonart, kabk_rechnr, kabk_key_kund,  " 
                +  "  kabk_key_pers, kabk_redgru, kabk_schulungsmodus, kabk_positionen,  " 
                +  "  kabk_bonsumme, kabk_offen, kabk_bonendsumme, kabk_bonrabatt,  " 
                +  "  kabk_zahlungspos, kabk_gruppiert, kabk_datum, kabk_status,  " 
                +  "  kabk_rabatt_betrag, kabk_key_fili2, kabk_bonnr2, kabk_ansart,  " 
                +  "  kabk_bank, kabk_wetter, kabk_memo1, kabk_memo2,  " 
                +  "  kabk_editor, kabk_editdat, kabk_gedruckt,  " 
                +  "  kabk_fexp_counter, kabk_fexp_count_storno, kabk_key_kdap, kabk_bonendsumme_storno,  " 
                +  "  kabk_rabatt_betrag_storno) " 
                +  "VALUES (@KabkBonnr, @KabkKeyKast, @KabkKasse, @KabkMandant,  " 
                +  "  @KabkKeyFili, @KabkBonart, @KabkRechnr, @KabkKeyKund,  " 
                +  "  @KabkKeyPers, @KabkRedgru, @KabkSchulungsmodus, @KabkPositionen,  " 
                +  "  @KabkBonsumme, @KabkOffen, @KabkBonendsumme, @KabkBonrabatt,  " 
                +  "  @KabkZahlungspos, @KabkGruppiert, @KabkDatum, @KabkStatus,  " 
                +  "  @KabkRabattBetrag, @KabkKeyFili2, @KabkBonnr2, @KabkAnsart,  " 
                +  "  @KabkBank, @KabkWetter, @KabkMemo1, @KabkMemo2,  " 
                +  "  @KabkEditor, @KabkEditdat, @KabkGedruckt,  " 
                +  "  @KabkFexpCounter, @KabkFexpCountStorno, @KabkKeyKdap, @KabkBonendsummeStorno,  " 
                +  "  @KabkRabattBetragStorno)";

            // Removes every receipt of one mandant in a single statement, unlike _SqlDelete, which
            // needs all five key values.
            _SqlDeleteFuerFilter        
                =  "DELETE FROM kabk WHERE kabk_mandant = @Mandant";
        }

        /// <summary>
        /// Only kasse and mandant are checked here, and both are bytes, so the test fires only on a
        /// value of 0. For example, kasse 0 with mandant 1 throws. The exception carries no message
        /// or parameter name, and bonnr, key_kast and key_fili pass with any value.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kabk element)
        {
            if (element.kabk_kasse <= 0 || element.kabk_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Each column is read by name. The generic argument of each _ErmittleWert call matches the
        /// type of the Kabk property it fills, such as byte for kabk_kasse, decimal? for kabk_offen
        /// and int? for kabk_bonnr2, so a change of column type has to be mirrored here. Setting
        /// Status to Unveraendert makes a freshly read object start in the unchanged state.
        /// </summary>
        public override Kabk ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return
                new Kabk
                    {
                         kabk_bonnr = _ErmittleWert<int>(datensatz, "kabk_bonnr"),
                         kabk_key_kast = _ErmittleWert<int>(datensatz, "kabk_key_kast"),
                         kabk_kasse = _ErmittleWert<byte>(datensatz, "kabk_kasse"),
                         kabk_mandant = _ErmittleWert<byte>(datensatz, "kabk_mandant"),
                         kabk_key_fili = _ErmittleWert<int>(datensatz, "kabk_key_fili"),
                         kabk_bonart = _ErmittleWert<byte>(datensatz, "kabk_bonart"),
                         kabk_rechnr = _ErmittleWert<string>(datensatz, "kabk_rechnr"),
                         kabk_key_kund = _ErmittleWert<int>(datensatz, "kabk_key_kund"),
                         kabk_key_pers = _ErmittleWert<int>(datensatz, "kabk_key_pers"),
                         kabk_redgru = _ErmittleWert<string>(datensatz, "kabk_redgru"),
                         kabk_schulungsmodus = _ErmittleWert<bool?>(datensatz, "kabk_schulungsmodus"),
                         kabk_positionen = _ErmittleWert<short>(datensatz, "kabk_positionen"),
                         kabk_bonsumme = _ErmittleWert<decimal>(datensatz, "kabk_bonsumme"),
                         kabk_offen = _ErmittleWert<decimal?>(datensatz, "kabk_offen"),
                         kabk_bonendsumme = _ErmittleWert<decimal>(datensatz, "kabk_bonendsumme"),
                         kabk_bonrabatt = _ErmittleWert<string>(datensatz, "kabk_bonrabatt"),
                         kabk_zahlungspos = _ErmittleWert<byte?>(datensatz, "kabk_zahlungspos"),
                         kabk_gruppiert = _ErmittleWert<byte>(datensatz, "kabk_gruppiert"),
                         kabk_datum = _ErmittleWert<DateTime>(datensatz, "kabk_datum"),
                         kabk_status = _ErmittleWert<byte>(datensatz, "kabk_status"),
                         kabk_rabatt_betrag = _ErmittleWert<decimal?>(datensatz, "kabk_rabatt_betrag"),
                         kabk_key_fili2 = _ErmittleWert<int?>(datensatz, "kabk_key_fili2"),
                         kabk_bonnr2 = _ErmittleWert<int?>(datensatz, "kabk_bonnr2"),
                         kabk_ansart = _ErmittleWert<short?>(datensatz, "kabk_ansart"),
                         kabk_bank = _ErmittleWert<int?>(datensatz, "kabk_bank"),
                         kabk_wetter = _ErmittleWert<string>(datensatz, "kabk_wetter"),
                         kabk_memo1 = _ErmittleWert<string>(datensatz, "kabk_memo1"),
                         kabk_memo2 = _ErmittleWert<string>(datensatz, "kabk_memo2"),
                         kabk_editor = _ErmittleWert<short>(datensatz, "kabk_editor"),
                         kabk_editdat = _ErmittleWert<DateTime>(datensatz, "kabk_editdat"),
                         kabk_gedruckt = _ErmittleWert<bool?>(datensatz, "kabk_gedruckt"),
                         kabk_fexp_counter = _ErmittleWert<short>(datensatz, "kabk_fexp_counter"),
                         kabk_fexp_count_storno = _ErmittleWert<short>(datensatz, "kabk_fexp_count_storno"),
                         kabk_key_kdap = _ErmittleWert<int?>(datensatz, "kabk_key_kdap"),
                         kabk_bonendsumme_storno = _ErmittleWert<decimal?>(datensatz, "kabk_bonendsumme_storno"),
                         kabk_rabatt_betrag_storno = _ErmittleWert<decimal?>(datensatz, "kabk_rabatt_betrag_storno"),

                         Status = ElementStatus.Unveraendert
                     };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kabk element)
        {
            IDataParameter[] parameterListe
                = new IDataParameter[]
                    {
                        Abfragen.ErzeugeParameter("@KabkBonnr",element.kabk_bonnr),
                        Abfragen.ErzeugeParameter("@KabkKeyKast",element.kabk_key_kast),
                        Abfragen.ErzeugeParameter("@KabkKasse",element.kabk_kasse),
                        Abfragen.ErzeugeParameter("@KabkMandant",element.kabk_mandant),
                        Abfragen.ErzeugeParameter("@KabkKeyFili",element.kabk_key_fili),
                        Abfragen.ErzeugeParameter("@KabkBonart",element.kabk_bonart),
                        Abfragen.ErzeugeParameter("@KabkRechnr",element.kabk_rechnr),
                        Abfragen.ErzeugeParameter("@KabkKeyKund",element.kabk_key_kund),
                        Abfragen.ErzeugeParameter("@KabkKeyPers",element.kabk_key_pers),
                        Abfragen.ErzeugeParameter("@KabkRedgru",element.kabk_redgru),
                        Abfragen.ErzeugeParameter("@KabkSchulungsmodus",element.kabk_schulungsmodus),
                        Abfragen.ErzeugeParameter("@KabkPositionen",element.kabk_positionen),
                        Abfragen.ErzeugeParameter("@KabkBonsumme",element.kabk_bonsumme),
                        Abfragen.ErzeugeParameter("@KabkOffen",element.kabk_offen),
                        Abfragen.ErzeugeParameter("@KabkBonendsumme",element.kabk_bonendsumme),
                        Abfragen.ErzeugeParameter("@KabkBonrabatt",element.kabk_bonrabatt),
                        Abfragen.ErzeugeParameter("@KabkZahlungspos",element.kabk_zahlungspos),
                        Abfragen.ErzeugeParameter("@KabkGruppiert",element.kabk_gruppiert),
                        Abfragen.ErzeugeParameter("@KabkDatum",element.kabk_datum),
                        Abfragen.ErzeugeParameter("@KabkStatus",element.kabk_status),
                        Abfragen.ErzeugeParameter("@KabkRabattBetrag",element.kabk_rabatt_betrag),
                        Abfragen.ErzeugeParameter("@KabkKeyFili2",element.kabk_key_fili2),
                        Abfragen.ErzeugeParameter("@KabkBonnr2",element.kabk_bonnr2),
                        Abfragen.ErzeugeParameter("@KabkAnsart",element.kabk_ansart),
                        Abfragen.ErzeugeParameter("@KabkBank",element.kabk_bank),
                        Abfragen.ErzeugeParameter("@KabkWetter",element.kabk_wetter),
                        Abfragen.ErzeugeParameter("@KabkMemo1",element.kabk_memo1),
                        Abfragen.ErzeugeParameter("@KabkMemo2",element.kabk_memo2),
                        Abfragen.ErzeugeParameter("@KabkEditor",element.kabk_editor),
                        Abfragen.ErzeugeParameter("@KabkEditdat",element.kabk_editdat),
                        Abfragen.ErzeugeParameter("@KabkGedruckt",element.kabk_gedruckt),
                        Abfragen.ErzeugeParameter("@KabkFexpCounter",element.kabk_fexp_counter),
                        Abfragen.ErzeugeParameter("@KabkFexpCountStorno",element.kabk_fexp_count_storno),
                        Abfragen.ErzeugeParameter("@KabkKeyKdap",element.kabk_key_kdap),
                        Abfragen.ErzeugeParameter("@KabkBonendsummeStorno",element.kabk_bonendsumme_storno),
                        Abfragen.ErzeugeParameter("@KabkRabattBetragStorno",element.kabk_rabatt_betrag_storno)
                     };
            
            return parameterListe;
        }

        /// <summary>
        /// Only the five key fields are built, because _SqlDelete filters on nothing else. The same
        /// five names also fit the placeholders of _SqlSelectEinen. A wrong value in any of them
        /// makes the statement match a different row or none.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kabk element)
        {
            return new IDataParameter[]
                       {
                           Abfragen.ErzeugeParameter("@KabkBonnr",element.kabk_bonnr),
                           Abfragen.ErzeugeParameter("@KabkKeyKast",element.kabk_key_kast),
                           Abfragen.ErzeugeParameter("@KabkKasse",element.kabk_kasse),
                           Abfragen.ErzeugeParameter("@KabkMandant",element.kabk_mandant),
                           Abfragen.ErzeugeParameter("@KabkKeyFili",element.kabk_key_fili)
                       };
        }

        /// <summary>
        /// Creates a new KabkPruefung on each call and replaces AktuelleFehlermeldungen with its
        /// result. Messages from an element checked earlier therefore do not carry over to this
        /// one.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kabk element)
        {
            AktuelleFehlermeldungen = new KabkPruefung().Pruefe(element);
        }
    }
}
