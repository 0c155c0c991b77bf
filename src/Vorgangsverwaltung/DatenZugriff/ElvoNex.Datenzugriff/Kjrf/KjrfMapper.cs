/*
 * Translates between rows of dbo.kjrf and Kjrf objects for the checksum-aware base mapper. Two
 * definition methods fill the SQL text fields, and the parameter-list methods build arrays whose
 * names must match those statements. A row is identified by six columns: kjrf_mandant,
 * kjrf_key_fili, kjrf_kasse, kjrf_key_kast, kjrf_lfdnr and kjrf_bonpos. Each single-row select,
 * update and delete filters on all six. Besides full insert, update and delete, the class supplies
 * updates that touch only the checksum columns or only the deviation flag.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Klasse zur Ausführung der Datenbankbefehle für <see cref="_Abbildung"/>.
    /// </summary>
    public class KjrfMapper : PruefsummenMapperBasis<Kjrf>, IKjrfMapper
    {
        #region Felder

        /// <summary>
        /// enthält den SQL-Update-Befehl zur alleinigen Sicherung der Abweichungsinformation.
        /// </summary>
        private string _SqlUpdateAbweichung;

        /// <summary>
        /// enthält den SQL-Update-Befehl zur alleinigen Sicherung der Prüfsummen.
        /// </summary>
        private string _SqlUpdatePruefsumme;

        #endregion

        #region Methoden

        /// <summary>
        /// Definiert die zusätzlichen (eigenen) SQL-Statements.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Short list query over all rows of dbo.kjrf, with no filter or order.
            _SqlSelectKurzliste = "SELECT * FROM dbo.kjrf ";

            // The <<PlatzhalterWhere>> token stands where a filter clause belongs, so the text is
            // not runnable until it is replaced. Sorting is by kjrf_lfdnr only, so several
            // kjrf_bonpos rows under one kjrf_lfdnr come back in no set order.
            _SqlSelectAlle = @"
SELECT * FROM dbo.kjrf 
 <<PlatzhalterWhere>>
 ORDER BY kjrf_lfdnr";

            // Writes the checksum, comparison value and deviation flag of one row. @P1 to @P3 are
            // the values and @P4 to @P9 the six key columns, numbered exactly as in
            // _ErstelleParameterListeFuerPruefsummen.
            _SqlUpdatePruefsumme = " UPDATE dbo.kjrf" +
                                   "    SET kjrf_pruefsumme = @P1," +
                                   "        kjrf_vergleich = @P2," +
                                   "        kjrf_abweichung = @P3" +
                                   " WHERE kjrf_mandant = @P4" +
                                   "   AND kjrf_key_fili = @P5" +
                                   "   AND kjrf_kasse = @P6" +
                                   "   AND kjrf_key_kast = @P7" +
                                   "   AND kjrf_lfdnr = @P8" +
                                   "   AND kjrf_bonpos = @P9";

            // Writes only the deviation flag: @P1 is the flag and @P2 to @P7 are the six key
            // columns. Without the kjrf_bonpos condition, every row sharing the other five key
            // values would be updated at once.
            _SqlUpdateAbweichung = " UPDATE dbo.kjrf" +
                                   "    SET kjrf_abweichung = @P1" +
                                   " WHERE kjrf_mandant = @P2" +
                                   "   AND kjrf_key_fili = @P3" +
                                   "   AND kjrf_kasse = @P4" +
                                   "   AND kjrf_key_kast = @P5" +
                                   "   AND kjrf_lfdnr = @P6" +
                                   "   AND kjrf_bonpos = @P7";
        }

        #region IPruefsummenMapper Members

        /// <summary>
        /// Erzeugt das SQL-Statement zur Aktualisierung der Abwichungsinformation einer Prüfsummenzeile.
        /// </summary>
        /// <returns>Das SQL-Statement.</returns>
        protected override string _ErstelleStatementFuerAbweichung()
        {
            // Returns the deviation-only update, which is null until
            // _DefiniereZusaetzlicheSqlStatements has set it.
            return _SqlUpdateAbweichung;
        }

        /// <summary>
        /// Erzeugt die Datenbank-Parameter-Liste zur Aktualisierung der Abwichungsinformation einer Prüfsummenzeile.
        /// </summary>
        /// <returns>Die Datenbank-Parameter-Liste.</returns>
        /// <param name="element"></param>
        protected override IDataParameter[] _ErstelleParameterListeFuerAbweichung(Kjrf element)
        {
            // Seven parameters following _SqlUpdateAbweichung: the flag first, then mandant,
            // kjrf_key_fili, kasse, kjrf_key_kast, kjrf_lfdnr and kjrf_bonpos. A key value in the
            // wrong slot would match a different row or none, without raising an error.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@P1", element.kjrf_abweichung),
                Abfragen.ErzeugeParameter("@P2", element.kjrf_mandant),
                Abfragen.ErzeugeParameter("@P3", element.kjrf_key_fili),
                Abfragen.ErzeugeParameter("@P4", element.kjrf_kasse),
                Abfragen.ErzeugeParameter("@P5", element.kjrf_key_kast),
                Abfragen.ErzeugeParameter("@P6", element.kjrf_lfdnr),
                Abfragen.ErzeugeParameter("@P7", element.kjrf_bonpos)
            }; 
        }

        /// <summary>
        /// Erzeugt das SQL-Statement zur Aktualisierung der Prüfsummen einer Prüfsummenzeile.
        /// </summary>
        /// <returns>Das SQL-Statement.</returns>
        protected override string _ErstelleStatementFuerPruefsummen()
        {
            // Returns the checksum update, which is likewise null before
            // _DefiniereZusaetzlicheSqlStatements runs.
            return _SqlUpdatePruefsumme;
        }

        /// <summary>
        /// Erzeugt die Datenbank-Parameter-Liste zur Aktualisierung der Prüfsummen einer Prüfsummenzeile.
        /// </summary>
        /// <returns>Die Datenbank-Parameter-Liste.</returns>
        /// <param name="element"></param>
        protected override IDataParameter[] _ErstelleParameterListeFuerPruefsummen(Kjrf element)
        {
            // Nine parameters in the numbering of _SqlUpdatePruefsumme: first the three values to
            // write, then the six key columns.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@P1", element.kjrf_pruefsumme),
                Abfragen.ErzeugeParameter("@P2", element.kjrf_vergleich),
                Abfragen.ErzeugeParameter("@P3", element.kjrf_abweichung),
                Abfragen.ErzeugeParameter("@P4", element.kjrf_mandant),
                Abfragen.ErzeugeParameter("@P5", element.kjrf_key_fili),
                Abfragen.ErzeugeParameter("@P6", element.kjrf_kasse),
                Abfragen.ErzeugeParameter("@P7", element.kjrf_key_kast),
                Abfragen.ErzeugeParameter("@P8", element.kjrf_lfdnr),
                Abfragen.ErzeugeParameter("@P9", element.kjrf_bonpos)
            };
        }
        #endregion

        /// <summary>
        /// Definiert die generierten (von der Codegenerierung generierten) SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Selects every row of one mandant through @Mandant, without ordering.
            _SqlSelectAlle = "SELECT * " +
                             "FROM dbo.kjrf " +
                             "WHERE kjrf_mandant = @Mandant";
            // Fetches one row by all six key columns, using the same parameter names as the
            // deletion list.
            _SqlSelectEinen = "SELECT * " +
                              "FROM dbo.kjrf " +
                              "WHERE kjrf_mandant = @KjrfMandant " +
                              "  AND kjrf_key_fili = @KjrfKeyFili " +
                              "  AND kjrf_kasse = @KjrfKasse " +
                              "  AND kjrf_key_kast = @KjrfKeyKast " +
                              "  AND kjrf_lfdnr = @KjrfLfdnr " +
                              "  AND kjrf_bonpos = @KjrfBonpos";
            // Deletes one row; its six placeholders are exactly those supplied by
            // _ErstelleParameterListeFuerLoeschung.
            _SqlDelete = "DELETE FROM dbo.kjrf " +
                         "WHERE kjrf_mandant = @KjrfMandant " +
                         "  AND kjrf_key_fili = @KjrfKeyFili " +
                         "  AND kjrf_kasse = @KjrfKasse " +
                         "  AND kjrf_key_kast = @KjrfKeyKast " +
                         "  AND kjrf_lfdnr = @KjrfLfdnr " +
                         "  AND kjrf_bonpos = @KjrfBonpos";

            // Rewrites all twelve non-key columns of one row. The six key columns appear only in
            // the WHERE clause, so key changes cannot be saved through this statement.
            _SqlUpdate = " UPDATE dbo.kjrf" +
                         "    SET kjrf_bonnr = @KjrfBonnr," +
                         "        kjrf_kasse_id = @KjrfKasseId," +
                         "        kjrf_ref_typ = @KjrfRefTyp," +
                         "        kjrf_ref_name = @KjrfRefName," +
                         "        kjrf_ref_datum = @KjrfRefDatum," +
                         "        kjrf_ref_z_kasse_id = @KjrfRefZKasseId," +
                         "        kjrf_ref_z_nr = @KjrfRefZNr," +
                         "        kjrf_ref_bon_id = @KjrfRefBonId," +
                         "        kjrf_anlagedatum = @KjrfAnlagedatum," +
                         "        kjrf_pruefsumme = @KjrfPruefsumme," +
                         "        kjrf_vergleich = @KjrfVergleich," +
                         "        kjrf_abweichung = @KjrfAbweichung" +
                         " WHERE kjrf_mandant = @KjrfMandant" +
                         "   AND kjrf_key_fili = @KjrfKeyFili" +
                         "   AND kjrf_kasse = @KjrfKasse" +
                         "   AND kjrf_key_kast = @KjrfKeyKast" +
                         "   AND kjrf_lfdnr = @KjrfLfdnr" +
                         "   AND kjrf_bonpos = @KjrfBonpos";

            // Inserts all 18 columns using the same 18 parameter names as the update, so one array
            // from _ErstelleParameterListeFuerSpeicherung fits both. Here the kasse parameter is
            // @KjrfKasse in every statement.
            _SqlInsert = "INSERT dbo.kjrf (kjrf_mandant, kjrf_key_fili, kjrf_kasse, kjrf_key_kast," +
                         "   kjrf_lfdnr, kjrf_bonpos, kjrf_bonnr, kjrf_kasse_id," +
                         "   kjrf_ref_typ, kjrf_ref_name, kjrf_ref_datum, kjrf_ref_z_kasse_id," +
                         "   kjrf_ref_z_nr, kjrf_ref_bon_id, kjrf_anlagedatum, kjrf_pruefsumme," +
                         "   kjrf_vergleich, kjrf_abweichung)" +
                         " VALUES (@KjrfMandant, @KjrfKeyFili, @KjrfKasse, @KjrfKeyKast," +
                         "   @KjrfLfdnr, @KjrfBonpos, @KjrfBonnr, @KjrfKasseId," +
                         "   @KjrfRefTyp, @KjrfRefName, @KjrfRefDatum, @KjrfRefZKasseId," +
                         "   @KjrfRefZNr, @KjrfRefBonId, @KjrfAnlagedatum, @KjrfPruefsumme," +
                         "   @KjrfVergleich, @KjrfAbweichung)";
            // Removes every row of one mandant regardless of the other key columns, and expects a
            // parameter named @Mandant.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.kjrf WHERE kjrf_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder des <see cref="Kjrf"/>-Elements.
        /// </summary>
        /// <param name="element">Das Element an dem die Schlüsselfelder geprueft werden sollen.</param>
        protected override void _PruefeSchluesselFelder(Kjrf element)
        {
            // Only mandant and kasse are checked, and either one at 0 or below fails.
            // kjrf_key_fili, kjrf_key_kast, kjrf_lfdnr and kjrf_bonpos pass unchecked. The
            // exception has no message.
            if(element.kjrf_mandant <= 0 || element.kjrf_kasse <= 0)
                throw new System.ArgumentException();
        }
        #endregion 

        #region IAbbildungsMapper Members

        /// <summary>
        /// Erzeugt aus einem angegebenen Datensatz ein neues <see cref="_Abbildung"/>-Element.
        /// </summary>
        /// <param name="datensatz">Der Datensatz aus welchem das <see cref="Kjrf"/>-Element festgelegt werden soll.</param>
        /// <returns>Das neue <see cref="Kjrf"/>-Element.</returns>
        public override Kjrf ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Reads each column with its expected type. kjrf_ref_datum is read as a string, not a
            // date, and kjrf_ref_z_nr is the only nullable number. Status Unveraendert marks the
            // element as matching the stored row.
            return new Kjrf
            {
                kjrf_mandant = _ErmittleWert<byte>(datensatz, "kjrf_mandant"),
                kjrf_key_fili = _ErmittleWert<int>(datensatz, "kjrf_key_fili"),
                kjrf_kasse = _ErmittleWert<byte>(datensatz, "kjrf_kasse"),
                kjrf_key_kast = _ErmittleWert<int>(datensatz, "kjrf_key_kast"),
                kjrf_lfdnr = _ErmittleWert<int>(datensatz, "kjrf_lfdnr"),
                kjrf_bonpos = _ErmittleWert<int>(datensatz, "kjrf_bonpos"),
                kjrf_bonnr = _ErmittleWert<string>(datensatz, "kjrf_bonnr"),
                kjrf_kasse_id = _ErmittleWert<string>(datensatz, "kjrf_kasse_id"),
                kjrf_ref_typ = _ErmittleWert<string>(datensatz, "kjrf_ref_typ"),
                kjrf_ref_name = _ErmittleWert<string>(datensatz, "kjrf_ref_name"),
                kjrf_ref_datum = _ErmittleWert<string>(datensatz, "kjrf_ref_datum"),
                kjrf_ref_z_kasse_id = _ErmittleWert<string>(datensatz, "kjrf_ref_z_kasse_id"),
                kjrf_ref_z_nr = _ErmittleWert<int?>(datensatz, "kjrf_ref_z_nr"),
                kjrf_ref_bon_id = _ErmittleWert<string>(datensatz, "kjrf_ref_bon_id"),
                kjrf_anlagedatum = _ErmittleWert<System.DateTime>(datensatz, "kjrf_anlagedatum"),
                kjrf_pruefsumme = _ErmittleWert<string>(datensatz, "kjrf_pruefsumme"),
                kjrf_vergleich = _ErmittleWert<string>(datensatz, "kjrf_vergleich"),
                kjrf_abweichung = _ErmittleWert<bool>(datensatz, "kjrf_abweichung"),
                Status = ElementStatus.Unveraendert
            };
        }

        #region Datenzugriffsmethoden

        /// <summary>
        /// Erstellt die List der Datenbankparameter für die Speicherung.
        /// </summary>
        /// <param name="element">Das Element für welches die Daten-Parameter evaluiert werden sollen.</param>
        /// <returns>Die Liste der Parameter.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kjrf element)
        {
            // One parameter per column, 18 in all, named as in _SqlUpdate and _SqlInsert. A name
            // missing here would leave that placeholder undeclared in both statements.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@KjrfMandant", element.kjrf_mandant),
                Abfragen.ErzeugeParameter("@KjrfKeyFili", element.kjrf_key_fili),
                Abfragen.ErzeugeParameter("@KjrfKasse", element.kjrf_kasse),
                Abfragen.ErzeugeParameter("@KjrfKeyKast", element.kjrf_key_kast),
                Abfragen.ErzeugeParameter("@KjrfLfdnr", element.kjrf_lfdnr),
                Abfragen.ErzeugeParameter("@KjrfBonpos", element.kjrf_bonpos),
                Abfragen.ErzeugeParameter("@KjrfBonnr", element.kjrf_bonnr),
                Abfragen.ErzeugeParameter("@KjrfKasseId", element.kjrf_kasse_id),
                Abfragen.ErzeugeParameter("@KjrfRefTyp", element.kjrf_ref_typ),
                Abfragen.ErzeugeParameter("@KjrfRefName", element.kjrf_ref_name),
                Abfragen.ErzeugeParameter("@KjrfRefDatum", element.kjrf_ref_datum),
                Abfragen.ErzeugeParameter("@KjrfRefZKasseId", element.kjrf_ref_z_kasse_id),
                Abfragen.ErzeugeParameter("@KjrfRefZNr", element.kjrf_ref_z_nr),
                Abfragen.ErzeugeParameter("@KjrfRefBonId", element.kjrf_ref_bon_id),
                Abfragen.ErzeugeParameter("@KjrfAnlagedatum", element.kjrf_anlagedatum),
                Abfragen.ErzeugeParameter("@KjrfPruefsumme", element.kjrf_pruefsumme),
                Abfragen.ErzeugeParameter("@KjrfVergleich", element.kjrf_vergleich),
                Abfragen.ErzeugeParameter("@KjrfAbweichung", element.kjrf_abweichung)
            };
        }

        /// <summary>
        /// Erstellt die List der Datenbankparameter für die Loeschung.
        /// </summary>
        /// <param name="element">Das Element für welches die Daten-Parameter evaluiert werden sollen.</param>
        /// <returns>Die Liste der Parameter.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kjrf element)
        {
            // Supplies only the six key columns, matching the placeholders of _SqlDelete and
            // _SqlSelectEinen.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@KjrfMandant", element.kjrf_mandant),
                Abfragen.ErzeugeParameter("@KjrfKeyFili", element.kjrf_key_fili),
                Abfragen.ErzeugeParameter("@KjrfKasse", element.kjrf_kasse),
                Abfragen.ErzeugeParameter("@KjrfKeyKast", element.kjrf_key_kast),
                Abfragen.ErzeugeParameter("@KjrfLfdnr", element.kjrf_lfdnr),
                Abfragen.ErzeugeParameter("@KjrfBonpos", element.kjrf_bonpos)
            };
        }
        #endregion

        /// <summary>
        /// Setzt in das <see cref="_Abbildung"/>-Element die aktuell vorliegenden Fehlermeldungen.
        /// </summary>
        /// <param name="element">Das Element welches geprüft werden soll.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kjrf element)
        {
            // Replaces the current messages with a fresh KjrfPruefung result for this element,
            // discarding earlier ones.
            AktuelleFehlermeldungen = new KjrfPruefung().Pruefe(element);
        }
        #endregion 
    }
}
