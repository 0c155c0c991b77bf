/*
 * Maps rows of the kdep table to Kdep objects and back. It supplies the SQL statements, key check,
 * parameter lists and validation that the DatenMapper base class runs. Bulk reads and bulk deletes
 * are scoped by @Mandant. Single-row lookup, update and delete use the six key columns. One
 * fifteen-parameter list serves both insert and update, because each of those statements names
 * exactly those fifteen parameters.
 */
using GlobaleDefinitionen;
using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class KdepMapper : DatenMapper<Kdep> , IKdepMapper 
    {
    protected override void _DefiniereZusaetzlicheSqlStatements() {
                _SqlSelectKurzliste = "SELECT kdep_mandant FROM dbo.kdep WHERE kdep_mandant = @Mandant";
        }

        protected override void _DefiniereGenerierteSqlStatements() {
            _SqlSelectAlle = "SELECT * FROM dbo.kdep WHERE kdep_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM kdep WHERE kdep_mandant = @KdepMandant   AND kdep_key_fili = @KdepKeyFili   AND kdep_kasse = @KdepKasse   AND kdep_key_kast = @KdepKeyKast   AND kdep_bonnr = @KdepBonnr   AND kdep_bonpos = @KdepBonpos";
            _SqlDelete = "DELETE FROM kdep WHERE kdep_mandant = @KdepMandant   AND kdep_key_fili = @KdepKeyFili   AND kdep_kasse = @KdepKasse   AND kdep_key_kast = @KdepKeyKast   AND kdep_bonnr = @KdepBonnr   AND kdep_bonpos = @KdepBonpos";
            _SqlUpdate = " UPDATE kdep    SET kdep_id = @KdepId,        kdep_anr = @KdepAnr,        kdep_modell = @KdepModell,        kdep_lianr = @KdepLianr,        kdep_groesse = @KdepGroesse,        kdep_menge = @KdepMenge,        kdep_vkist_gesamt = @KdepVkistGesamt,        kdep_mwst_proz = @KdepMwstProz,        kdep_mwst_gesamt = @KdepMwstGesamt WHERE kdep_mandant = @KdepMandant   AND kdep_key_fili = @KdepKeyFili   AND kdep_kasse = @KdepKasse   AND kdep_key_kast = @KdepKeyKast   AND kdep_bonnr = @KdepBonnr   AND kdep_bonpos = @KdepBonpos";
            _SqlInsert = "INSERT kdep (kdep_mandant, kdep_key_fili, kdep_kasse, kdep_key_kast,   kdep_bonnr, kdep_bonpos, kdep_id, kdep_anr,   kdep_modell, kdep_lianr, kdep_groesse, kdep_menge,   kdep_vkist_gesamt, kdep_mwst_proz, kdep_mwst_gesamt) VALUES (@KdepMandant, @KdepKeyFili, @KdepKasse, @KdepKeyKast,   @KdepBonnr, @KdepBonpos, @KdepId, @KdepAnr,   @KdepModell, @KdepLianr, @KdepGroesse, @KdepMenge,   @KdepVkistGesamt, @KdepMwstProz, @KdepMwstGesamt)";
            // This removes every row of one client (@Mandant), not a single keyed row.
            _SqlDeleteFuerFilter = "DELETE FROM kdep WHERE kdep_mandant = @Mandant";
        }
        /// <summary>
        /// Rejects an element if kdep_mandant, kdep_kasse, kdep_bonnr or kdep_bonpos is zero or
        /// negative. kdep_key_fili and kdep_key_kast are not checked, so a zero there passes. The
        /// exception carries no message.
        /// </summary>
        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Kdep element)
        {
            if (element.kdep_mandant <= 0 || element.kdep_kasse <= 0 || element.kdep_bonnr <= 0 || element.kdep_bonpos <= 0)
                throw new ArgumentException();
        }
        /// <summary>
        /// Builds a Kdep from one record column by column: int for the key, id and quantity, string
        /// for the four text columns and decimal for the three amount columns. The object is marked
        /// ElementStatus.Unveraendert.
        /// </summary>
        public override GlobaleDefinitionen.Kdep ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var Datensatz = new GlobaleDefinitionen.Kdep
            {

                kdep_mandant = _ErmittleWert<int>(datensatz, "kdep_mandant"),
                kdep_key_fili = _ErmittleWert<int>(datensatz, "kdep_key_fili"),
                kdep_kasse = _ErmittleWert<int>(datensatz, "kdep_kasse"),
                kdep_key_kast = _ErmittleWert<int>(datensatz, "kdep_key_kast"),
                kdep_bonnr = _ErmittleWert<int>(datensatz, "kdep_bonnr"),
                kdep_bonpos = _ErmittleWert<int>(datensatz, "kdep_bonpos"),
                kdep_id = _ErmittleWert<int>(datensatz, "kdep_id"),
                kdep_anr = _ErmittleWert<string>(datensatz, "kdep_anr"),
                kdep_modell = _ErmittleWert<string>(datensatz, "kdep_modell"),
                kdep_lianr = _ErmittleWert<string>(datensatz, "kdep_lianr"),
                kdep_groesse = _ErmittleWert<string>(datensatz, "kdep_groesse"),
                kdep_menge = _ErmittleWert<int>(datensatz, "kdep_menge"),
                kdep_vkist_gesamt = _ErmittleWert<decimal>(datensatz, "kdep_vkist_gesamt"),
                kdep_mwst_proz = _ErmittleWert<decimal>(datensatz, "kdep_mwst_proz"),
                kdep_mwst_gesamt = _ErmittleWert<decimal>(datensatz, "kdep_mwst_gesamt"),

                Status = ElementStatus.Unveraendert
            };
            return Datensatz;
        }

        /// <summary>
        /// One list serves _SqlInsert and _SqlUpdate. The insert uses all fifteen names as VALUES;
        /// the update uses nine as SET values and six as key conditions. Adding a column means
        /// extending both statements and this list together.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Kdep element)
        {
            IDataParameter[] coll = {
Abfragen.ErzeugeParameter("@KdepMandant", element.kdep_mandant),
Abfragen.ErzeugeParameter("@KdepKeyFili", element.kdep_key_fili),
Abfragen.ErzeugeParameter("@KdepKasse", element.kdep_kasse),
Abfragen.ErzeugeParameter("@KdepKeyKast", element.kdep_key_kast),
Abfragen.ErzeugeParameter("@KdepBonnr", element.kdep_bonnr),
Abfragen.ErzeugeParameter("@KdepBonpos", element.kdep_bonpos),
Abfragen.ErzeugeParameter("@KdepId", element.kdep_id),
Abfragen.ErzeugeParameter("@KdepAnr", element.kdep_anr),
Abfragen.ErzeugeParameter("@KdepModell", element.kdep_modell),
Abfragen.ErzeugeParameter("@KdepLianr", element.kdep_lianr),
Abfragen.ErzeugeParameter("@KdepGroesse", element.kdep_groesse),
Abfragen.ErzeugeParameter("@KdepMenge", element.kdep_menge),
Abfragen.ErzeugeParameter("@KdepVkistGesamt", element.kdep_vkist_gesamt),
Abfragen.ErzeugeParameter("@KdepMwstProz", element.kdep_mwst_proz),
Abfragen.ErzeugeParameter("@KdepMwstGesamt", element.kdep_mwst_gesamt)
            };
            return coll;
        }   

        /// <summary>
        /// Only the six key parameters, matching the WHERE clause of _SqlDelete and
        /// _SqlSelectEinen.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Kdep element)
        {
            IDataParameter[] coll = {
Abfragen.ErzeugeParameter("@KdepMandant", element.kdep_mandant),
Abfragen.ErzeugeParameter("@KdepKeyFili", element.kdep_key_fili),
Abfragen.ErzeugeParameter("@KdepKasse", element.kdep_kasse),
Abfragen.ErzeugeParameter("@KdepKeyKast", element.kdep_key_kast),
Abfragen.ErzeugeParameter("@KdepBonnr", element.kdep_bonnr),
Abfragen.ErzeugeParameter("@KdepBonpos", element.kdep_bonpos)
            };
            return coll;
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with a fresh KdepPruefung result, so messages from an
        /// earlier element do not carry over.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Kdep element)
        {
            AktuelleFehlermeldungen = new KdepPruefung().Pruefe(element);
        }
        }
}
