/*
 * Maps rows of dbo.kajg to Kajg objects and back for the base class PruefsummenMapperBasis. A row
 * is identified by six columns: mandant, key_fili, kasse, key_kast, bus_typ and ust_schluessel.
 * Every single-row statement and key parameter list below uses exactly these six in its WHERE
 * clause. The overrides supply SQL text, matching named parameter arrays, record-to-object
 * conversion, a key check and a validation hook, and the base class decides when each runs. Two
 * extra statements update only the checksum columns or only the deviation flag of one row.
 */
using System;
using System.Data;
using ElvoNex.Kasse;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KajgMapper : PruefsummenMapperBasis<Kajg>, IKajgMapper
    {
        private string _SqlUpdatePruefsumme;
        private string _SqlUpdateAbweichung;

        /// <summary>
        /// Sets the statements that are not part of the generated set. _SqlSelectAlle is also
        /// assigned in _DefiniereGenerierteSqlStatements, so which text remains depends on which of
        /// the two methods the base class runs last.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the mandant column, filtered by @Mandant.
            _SqlSelectKurzliste = "SELECT kajg_mandant FROM dbo.kajg " +
                                   "WHERE kajg_mandant = @Mandant";
            // <<PlatzhalterWhere>> marks where a WHERE clause goes; this text contains no filter
            // of its own.
            _SqlSelectAlle = "\r\nSELECT * FROM dbo.kajg \r\n <<PlatzhalterWhere>>";

            // @P1 to @P3 carry the new values, and @P4 to @P9 carry the six key columns in the
            // order of the WHERE clause.
            _SqlUpdatePruefsumme = " UPDATE dbo.kajg " +
                                    "   SET kajg_pruefsumme = @P1," +
                                    "        kajg_vergleich = @P2," +
                                    "        kajg_abweichung = @P3" +
                                    " WHERE kajg_mandant = @P4" +
                                    "   AND kajg_key_fili = @P5" +
                                    "   AND kajg_kasse = @P6" +
                                    "   AND kajg_key_kast = @P7" +
                                    "   AND kajg_bus_typ = @P8" +
                                    "   AND kajg_ust_schluessel = @P9";

            // Uses the same six-column key, numbered @P2 to @P7 here because only one value, @P1,
            // is set.
            _SqlUpdateAbweichung = " UPDATE dbo.kajg " +
                                    "   SET kajg_abweichung = @P1" +
                                    " WHERE kajg_mandant = @P2" +
                                    "   AND kajg_key_fili = @P3" +
                                    "   AND kajg_kasse = @P4" +
                                    "   AND kajg_key_kast = @P5" +
                                    "   AND kajg_bus_typ = @P6" +
                                    "   AND kajg_ust_schluessel = @P7";

        }

        protected override string _ErstelleStatementFuerPruefsummen()
        {
            // The field is set in _DefiniereZusaetzlicheSqlStatements, so this returns null if
            // that method has not yet run.
            return _SqlUpdatePruefsumme;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerPruefsummen(Kajg element)
        {
            return new[] { Abfragen.ErzeugeParameter("@P1", element.kajg_pruefsumme),
                Abfragen.ErzeugeParameter("@P2", element.kajg_vergleich),
                Abfragen.ErzeugeParameter("@P3", element.kajg_abweichung),
                Abfragen.ErzeugeParameter("@P4", element.kajg_mandant),
                Abfragen.ErzeugeParameter("@P5", element.kajg_key_fili),
                Abfragen.ErzeugeParameter("@P6", element.kajg_kasse),
                Abfragen.ErzeugeParameter("@P7", element.kajg_key_kast),
                Abfragen.ErzeugeParameter("@P8", element.kajg_bus_typ),
                Abfragen.ErzeugeParameter("@P9", element.kajg_ust_schluessel)};
        }

        protected override string _ErstelleStatementFuerAbweichung()
        {
            return _SqlUpdateAbweichung;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerAbweichung(Kajg element)
        {
            return new[] { Abfragen.ErzeugeParameter("@P1", element.kajg_abweichung),
                Abfragen.ErzeugeParameter("@P2", element.kajg_mandant),
                Abfragen.ErzeugeParameter("@P3", element.kajg_key_fili),
                Abfragen.ErzeugeParameter("@P4", element.kajg_kasse),
                Abfragen.ErzeugeParameter("@P5", element.kajg_key_kast),
                Abfragen.ErzeugeParameter("@P6", element.kajg_bus_typ),
                Abfragen.ErzeugeParameter("@P7", element.kajg_ust_schluessel)};
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Unlike the <<PlatzhalterWhere>> variant, this text always limits the result to one
            // mandant through @Mandant.
            _SqlSelectAlle = "SELECT * FROM dbo.kajg " +
                               "WHERE kajg_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.kajg " +
                               "WHERE kajg_mandant = @KajgMandant " +
                               "  AND kajg_key_fili = @KajgKeyFili " +
                               "  AND kajg_kasse = @KajgKasse " +
                               "  AND kajg_key_kast = @KajgKeyKast " +
                               "  AND kajg_bus_typ = @KajgBusTyp " +
                               "  AND kajg_ust_schluessel = @KajgUstSchluessel";
            _SqlDelete = "DELETE FROM dbo.kajg " +
                               "WHERE kajg_mandant = @KajgMandant " +
                               "  AND kajg_key_fili = @KajgKeyFili " +
                               "  AND kajg_kasse = @KajgKasse " +
                               "  AND kajg_key_kast = @KajgKeyKast " +
                               "  AND kajg_bus_typ = @KajgBusTyp " +
                               "  AND kajg_ust_schluessel = @KajgUstSchluessel";
            // The six key columns appear only in WHERE and never in SET, so this update cannot
            // change a row's key values.
            _SqlUpdate = " UPDATE dbo.kajg " +
                               "   SET kajg_kasse_id = @KajgKasseId," +
                               "        kajg_bus_name = @KajgBusName," +
                               "        kajg_agentur_id = @KajgAgenturId," +
                               "        kajg_ums_brutto = @KajgUmsBrutto," +
                               "        kajg_ums_netto = @KajgUmsNetto," +
                               "        kajg_ust = @KajgUst," +
                               "        kajg_anlagedatum = @KajgAnlagedatum," +
                               "        kajg_pruefsumme = @KajgPruefsumme," +
                               "        kajg_vergleich = @KajgVergleich," +
                               "        kajg_abweichung = @KajgAbweichung" +
                               " WHERE kajg_mandant = @KajgMandant" +
                               "   AND kajg_key_fili = @KajgKeyFili" +
                               "   AND kajg_kasse = @KajgKasse" +
                               "   AND kajg_key_kast = @KajgKeyKast" +
                               "   AND kajg_bus_typ = @KajgBusTyp" +
                               "   AND kajg_ust_schluessel = @KajgUstSchluessel";
            // Lists all sixteen columns. Together with _SqlUpdate it uses exactly the sixteen
            // names built in _ErstelleParameterListeFuerSpeicherung.
            _SqlInsert = "INSERT dbo.kajg (kajg_mandant, kajg_key_fili, kajg_kasse, kajg_kasse_id, " +
                               "  kajg_key_kast, kajg_bus_typ, kajg_bus_name, kajg_agentur_id, " +
                               "  kajg_ust_schluessel, kajg_ums_brutto, kajg_ums_netto, kajg_ust, " +
                               "  kajg_anlagedatum, kajg_pruefsumme, kajg_vergleich, kajg_abweichung) " +
                               "VALUES (@KajgMandant, @KajgKeyFili, @KajgKasse, @KajgKasseId, " +
                               "  @KajgKeyKast, @KajgBusTyp, @KajgBusName, @KajgAgenturId, " +
                               "  @KajgUstSchluessel, @KajgUmsBrutto, @KajgUmsNetto, @KajgUst, " +
                               "  @KajgAnlagedatum, @KajgPruefsumme, @KajgVergleich, @KajgAbweichung)";
            // Removes every row of one mandant, whatever its other key values.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.kajg WHERE kajg_mandant = @Mandant";
        }

        /// <summary>
        /// Throws a plain ArgumentException when kajg_mandant or kajg_kasse is 0 or below, or when
        /// kajg_bus_typ is null, empty or whitespace. key_fili, key_kast and ust_schluessel are not
        /// checked, so 0 passes for them. For example, mandant 1, kasse 2 and bus_typ " " throws.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kajg element)
        {
            if (element.kajg_mandant <= 0 || element.kajg_kasse <= 0 || String.IsNullOrWhiteSpace(element.kajg_bus_typ))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Builds a Kajg from one record, reading each column by name as the type given to
        /// _ErmittleWert. agentur_id and the three amounts are read as nullable, and all other
        /// columns as non-nullable types. The new object is marked ElementStatus.Unveraendert.
        /// </summary>
        public override Kajg ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Kajg()
            {
                kajg_mandant = _ErmittleWert<Byte>(datensatz, "kajg_mandant"),
                kajg_key_fili = _ErmittleWert<int>(datensatz, "kajg_key_fili"),
                kajg_kasse = _ErmittleWert<Byte>(datensatz, "kajg_kasse"),
                kajg_kasse_id = _ErmittleWert<String>(datensatz, "kajg_kasse_id"),
                kajg_key_kast = _ErmittleWert<int>(datensatz, "kajg_key_kast"),
                kajg_bus_typ = _ErmittleWert<String>(datensatz, "kajg_bus_typ"),
                kajg_bus_name = _ErmittleWert<String>(datensatz, "kajg_bus_name"),
                kajg_agentur_id = _ErmittleWert<int?>(datensatz, "kajg_agentur_id"),
                kajg_ust_schluessel = _ErmittleWert<int>(datensatz, "kajg_ust_schluessel"),
                kajg_ums_brutto = _ErmittleWert<decimal?>(datensatz, "kajg_ums_brutto"),
                kajg_ums_netto = _ErmittleWert<decimal?>(datensatz, "kajg_ums_netto"),
                kajg_ust = _ErmittleWert<decimal?>(datensatz, "kajg_ust"),
                kajg_anlagedatum = _ErmittleWert<DateTime>(datensatz, "kajg_anlagedatum"),
                kajg_pruefsumme = _ErmittleWert<String>(datensatz, "kajg_pruefsumme"),
                kajg_vergleich = _ErmittleWert<String>(datensatz, "kajg_vergleich"),
                kajg_abweichung = _ErmittleWert<Boolean>(datensatz, "kajg_abweichung"),
                Status = ElementStatus.Unveraendert
            };
        }

        /// <summary>
        /// Builds sixteen parameters, one per column. Insert uses all sixteen; update uses ten in
        /// SET and six in WHERE. A new column needs an entry here and in both statements.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kajg element)
        {
            return new[] { Abfragen.ErzeugeParameter("@KajgMandant", element.kajg_mandant),
                Abfragen.ErzeugeParameter("@KajgKeyFili", element.kajg_key_fili),
                Abfragen.ErzeugeParameter("@KajgKasse", element.kajg_kasse),
                Abfragen.ErzeugeParameter("@KajgKasseId", element.kajg_kasse_id),
                Abfragen.ErzeugeParameter("@KajgKeyKast", element.kajg_key_kast),
                Abfragen.ErzeugeParameter("@KajgBusTyp", element.kajg_bus_typ),
                Abfragen.ErzeugeParameter("@KajgBusName", element.kajg_bus_name),
                Abfragen.ErzeugeParameter("@KajgAgenturId", element.kajg_agentur_id),
                Abfragen.ErzeugeParameter("@KajgUstSchluessel", element.kajg_ust_schluessel),
                Abfragen.ErzeugeParameter("@KajgUmsBrutto", element.kajg_ums_brutto),
                Abfragen.ErzeugeParameter("@KajgUmsNetto", element.kajg_ums_netto),
                Abfragen.ErzeugeParameter("@KajgUst", element.kajg_ust),
                Abfragen.ErzeugeParameter("@KajgAnlagedatum", element.kajg_anlagedatum),
                Abfragen.ErzeugeParameter("@KajgPruefsumme", element.kajg_pruefsumme),
                Abfragen.ErzeugeParameter("@KajgVergleich", element.kajg_vergleich),
                Abfragen.ErzeugeParameter("@KajgAbweichung", element.kajg_abweichung)};
        }

        /// <summary>
        /// Only the six key values, matching the placeholders of _SqlDelete and _SqlSelectEinen.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kajg element)
        {
            return new[] { Abfragen.ErzeugeParameter("@KajgMandant", element.kajg_mandant),
                Abfragen.ErzeugeParameter("@KajgKeyFili", element.kajg_key_fili),
                Abfragen.ErzeugeParameter("@KajgKasse", element.kajg_kasse),
                Abfragen.ErzeugeParameter("@KajgKeyKast", element.kajg_key_kast),
                Abfragen.ErzeugeParameter("@KajgBusTyp", element.kajg_bus_typ),
                Abfragen.ErzeugeParameter("@KajgUstSchluessel", element.kajg_ust_schluessel)};
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with the result of a new KajgPruefung on every call, so
        /// earlier messages are not kept.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kajg element)
        {
            AktuelleFehlermeldungen = new KajgPruefung().Pruefe(element);
        }

    }
}
