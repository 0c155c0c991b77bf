/*
 * Maps rows of dbo.kajm to Kajm objects and back, through overrides that PruefsummenMapperBasis
 * calls. A row is identified by five columns: mandant, key_fili, kasse, key_kast and schluessel.
 * These five are used in every single-row WHERE clause and in every key parameter list. Besides
 * the generated select, delete, update and insert statements, it defines a short list over the
 * whole table, a filtered list sorted by key_kast, and two narrow updates: one for the checksum
 * columns and one for the deviation flag.
 */
using System;
using System.Data;
using ElvoNex.Kasse;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KajmMapper : PruefsummenMapperBasis<Kajm>, IKajmMapper
    {
        private string _SqlUpdateAbweichung;
        private string _SqlUpdatePruefsumme;

        /// <summary>
        /// _SqlSelectAlle is set only in this method, since _DefiniereGenerierteSqlStatements does
        /// not assign it for this table.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list has no WHERE clause and returns every column of every row, across all
            // mandants.
            _SqlSelectKurzliste = "SELECT * FROM dbo.kajm ";

            // Rows are sorted by kajm_key_kast alone, so rows with the same key_kast come back in
            // no defined order.
            _SqlSelectAlle = "\r\nSELECT * FROM dbo.kajm \r\n <<PlatzhalterWhere>>\r\n ORDER BY kajm_key_kast";

            _SqlUpdatePruefsumme = " UPDATE dbo.kajm " +
                                    "   SET kajm_pruefsumme = @P1," +
                                    "        kajm_vergleich = @P2," +
                                    "        kajm_abweichung = @P3" +
                                    " WHERE kajm_mandant = @P4" +
                                    "   AND kajm_key_fili = @P5" +
                                    "   AND kajm_kasse = @P6" +
                                    "   AND kajm_key_kast = @P7" +
                                    "   AND kajm_schluessel = @P8";

            _SqlUpdateAbweichung = " UPDATE dbo.kajm " +
                                    "   SET kajm_abweichung = @P1" +
                                    " WHERE kajm_mandant = @P2" +
                                    "   AND kajm_key_fili = @P3" +
                                    "   AND kajm_kasse = @P4" +
                                    "   AND kajm_key_kast = @P5" +
                                    "   AND kajm_schluessel = @P6";
        }

        protected override string _ErstelleStatementFuerAbweichung()
        {
            return _SqlUpdateAbweichung;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerAbweichung(Kajm element)
        {
            return new[] { Abfragen.ErzeugeParameter("@P1", element.kajm_abweichung),
                Abfragen.ErzeugeParameter("@P2", element.kajm_mandant),
                Abfragen.ErzeugeParameter("@P3", element.kajm_key_fili),
                Abfragen.ErzeugeParameter("@P4", element.kajm_kasse),
                Abfragen.ErzeugeParameter("@P5", element.kajm_key_kast),
                Abfragen.ErzeugeParameter("@P6", element.kajm_schluessel)};
        }

        protected override string _ErstelleStatementFuerPruefsummen()
        {
            return _SqlUpdatePruefsumme;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerPruefsummen(Kajm element)
        {
            return new[] { Abfragen.ErzeugeParameter("@P1", element.kajm_pruefsumme),
                Abfragen.ErzeugeParameter("@P2", element.kajm_vergleich),
                Abfragen.ErzeugeParameter("@P3", element.kajm_abweichung),
                Abfragen.ErzeugeParameter("@P4", element.kajm_mandant),
                Abfragen.ErzeugeParameter("@P5", element.kajm_key_fili),
                Abfragen.ErzeugeParameter("@P6", element.kajm_kasse),
                Abfragen.ErzeugeParameter("@P7", element.kajm_key_kast),
                Abfragen.ErzeugeParameter("@P8", element.kajm_schluessel)};
        }

        /// <summary>
        /// Defines the single-row statements and the delete for a whole mandant; _SqlSelectAlle is
        /// not touched here.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectEinen = "SELECT * FROM dbo.kajm " +
                               "WHERE kajm_mandant = @KajmMandant " +
                               "  AND kajm_key_fili = @KajmKeyFili " +
                               "  AND kajm_kasse = @KajmKasse " +
                               "  AND kajm_key_kast = @KajmKeyKast " +
                               "  AND kajm_schluessel = @KajmSchluessel";
            _SqlDelete = "DELETE FROM dbo.kajm " +
                               "WHERE kajm_mandant = @KajmMandant " +
                               "  AND kajm_key_fili = @KajmKeyFili " +
                               "  AND kajm_kasse = @KajmKasse " +
                               "  AND kajm_key_kast = @KajmKeyKast " +
                               "  AND kajm_schluessel = @KajmSchluessel";
            // Key columns appear only in WHERE, so this update leaves the five key values of a row
            // unchanged.
            _SqlUpdate = " UPDATE dbo.kajm " +
                               "   SET kajm_kasse_id = @KajmKasseId," +
                               "        kajm_satz = @KajmSatz," +
                               "        kajm_beschr = @KajmBeschr," +
                               "        kajm_anlagedatum = @KajmAnlagedatum," +
                               "        kajm_pruefsumme = @KajmPruefsumme," +
                               "        kajm_vergleich = @KajmVergleich," +
                               "        kajm_abweichung = @KajmAbweichung" +
                               " WHERE kajm_mandant = @KajmMandant" +
                               "   AND kajm_key_fili = @KajmKeyFili" +
                               "   AND kajm_kasse = @KajmKasse" +
                               "   AND kajm_key_kast = @KajmKeyKast" +
                               "   AND kajm_schluessel = @KajmSchluessel";
            // Lists twelve columns. The update uses the same twelve names, seven in SET and five
            // in WHERE, all built by _ErstelleParameterListeFuerSpeicherung.
            _SqlInsert = "INSERT dbo.kajm (kajm_mandant, kajm_key_fili, kajm_kasse, kajm_kasse_id, " +
                               "  kajm_key_kast, kajm_schluessel, kajm_satz, kajm_beschr, " +
                               "  kajm_anlagedatum, kajm_pruefsumme, kajm_vergleich, kajm_abweichung) " +
                               "VALUES (@KajmMandant, @KajmKeyFili, @KajmKasse, @KajmKasseId, " +
                               "  @KajmKeyKast, @KajmSchluessel, @KajmSatz, @KajmBeschr, " +
                               "  @KajmAnlagedatum, @KajmPruefsumme, @KajmVergleich, @KajmAbweichung)";
            // Deletes every row of one mandant.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.kajm WHERE kajm_mandant = @Mandant";
        }

        /// <summary>
        /// Throws ArgumentException when kajm_mandant or kajm_kasse is 0 or below. key_fili,
        /// key_kast and schluessel are not checked, so mandant 1, kasse 1 and schluessel 0 passes.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kajm element)
        {
            if (element.kajm_mandant <= 0 || element.kajm_kasse <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Reads each column by name. Among the numeric columns only kajm_satz is read as nullable.
        /// The result is marked ElementStatus.Unveraendert.
        /// </summary>
        public override Kajm ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Kajm()
            {
                kajm_mandant = _ErmittleWert<Byte>(datensatz, "kajm_mandant"),
                kajm_key_fili = _ErmittleWert<int>(datensatz, "kajm_key_fili"),
                kajm_kasse = _ErmittleWert<Byte>(datensatz, "kajm_kasse"),
                kajm_kasse_id = _ErmittleWert<String>(datensatz, "kajm_kasse_id"),
                kajm_key_kast = _ErmittleWert<int>(datensatz, "kajm_key_kast"),
                kajm_schluessel = _ErmittleWert<Int32>(datensatz, "kajm_schluessel"),
                kajm_satz = _ErmittleWert<decimal?>(datensatz, "kajm_satz"),
                kajm_beschr = _ErmittleWert<String>(datensatz, "kajm_beschr"),
                kajm_anlagedatum = _ErmittleWert<DateTime>(datensatz, "kajm_anlagedatum"),
                kajm_pruefsumme = _ErmittleWert<String>(datensatz, "kajm_pruefsumme"),
                kajm_vergleich = _ErmittleWert<String>(datensatz, "kajm_vergleich"),
                kajm_abweichung = _ErmittleWert<Boolean>(datensatz, "kajm_abweichung"),
                Status = ElementStatus.Unveraendert
            };
        }

        /// <summary>
        /// Builds twelve parameters that cover every placeholder of _SqlInsert and _SqlUpdate. A
        /// new column needs an entry here and in both statements.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kajm element)
        {
            return new[] { Abfragen.ErzeugeParameter("@KajmMandant", element.kajm_mandant),
                Abfragen.ErzeugeParameter("@KajmKeyFili", element.kajm_key_fili),
                Abfragen.ErzeugeParameter("@KajmKasse", element.kajm_kasse),
                Abfragen.ErzeugeParameter("@KajmKasseId", element.kajm_kasse_id),
                Abfragen.ErzeugeParameter("@KajmKeyKast", element.kajm_key_kast),
                Abfragen.ErzeugeParameter("@KajmSchluessel", element.kajm_schluessel),
                Abfragen.ErzeugeParameter("@KajmSatz", element.kajm_satz),
                Abfragen.ErzeugeParameter("@KajmBeschr", element.kajm_beschr),
                Abfragen.ErzeugeParameter("@KajmAnlagedatum", element.kajm_anlagedatum),
                Abfragen.ErzeugeParameter("@KajmPruefsumme", element.kajm_pruefsumme),
                Abfragen.ErzeugeParameter("@KajmVergleich", element.kajm_vergleich),
                Abfragen.ErzeugeParameter("@KajmAbweichung", element.kajm_abweichung)};
        }

        /// <summary>
        /// Only the five key values, for _SqlDelete and _SqlSelectEinen.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kajm element)
        {
            return new[] { Abfragen.ErzeugeParameter("@KajmMandant", element.kajm_mandant),
                Abfragen.ErzeugeParameter("@KajmKeyFili", element.kajm_key_fili),
                Abfragen.ErzeugeParameter("@KajmKasse", element.kajm_kasse),
                Abfragen.ErzeugeParameter("@KajmKeyKast", element.kajm_key_kast),
                Abfragen.ErzeugeParameter("@KajmSchluessel", element.kajm_schluessel)};
        }

        /// <summary>
        /// Overwrites AktuelleFehlermeldungen with the result of a new KajmPruefung, dropping
        /// earlier messages.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kajm element)
        {
            AktuelleFehlermeldungen = new KajmPruefung().Pruefe(element);
        }
    }
}
