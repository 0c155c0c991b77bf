/*
 * Translates between rows of dbo.kjpt and Kjpt objects for a checksum-aware base mapper. Two
 * definition methods fill the SQL text fields, and matching methods build parameter arrays whose
 * names must equal the placeholders of the statement they feed. A row is identified by
 * kjpt_mandant, kjpt_key_fili, kjpt_kasse, kjpt_key_kast and kjpt_lfdnr, and each single-row
 * select, update and delete filters on all five. Besides full insert, update and delete, the class
 * supplies narrower updates that write only the checksum and deviation columns. It also has a
 * query for the highest TAN number stored for one kasse.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Klasse zur Ausführung der Datenbankbefehle für <see cref="_Abbildung"/>.
    /// </summary>
    public class KjptMapper : PruefsummenMapperBasis<Kjpt>, IKjptMapper
    {
        #region Felder

        /// <summary>
        /// enthält den SQL-Befehl zum Ermitteln der letzten TAN-Nummer einer Kasse.
        /// </summary>
        private string _SqlSelectMaxTanr;

        /// <summary>
        /// enthält den SQL-Update-Befehl zur alleinigen Speicherung der Prüfsummen und der Abweichungsinformation.
        /// </summary>
        private string _SqlUpdatePruefsumme;

        /// <summary>
        /// enthält den SQL-Update-Befehl zur alleinigen Speicherung der Abweichungsinformation.
        /// </summary>
        private string _SqlUpdateAbweichung;

        #endregion

        #region Methoden
        
        /// <summary>
        /// Definiert die generierten SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Short list query: every column of every row, with no filter or ordering.
            _SqlSelectKurzliste = "SELECT * FROM dbo.kjpt ";

            // The <<PlatzhalterWhere>> token stands where a filter clause belongs and is not valid
            // SQL as written, so it has to be replaced before the text runs; results are sorted by
            // kjpt_lfdnr.
            _SqlSelectAlle = @"
SELECT * FROM dbo.kjpt 
 <<PlatzhalterWhere>>
 ORDER BY kjpt_lfdnr";
            // Fetches one row by its full five-column key; the kasse column is bound as
            // @KjptKasse, the same name the deletion parameter list supplies.
            _SqlSelectEinen = "SELECT * FROM dbo.kjpt " +
                           "WHERE kjpt_mandant = @KjptMandant " +
                           "  AND kjpt_key_fili = @KjptKeyFili " +
                           "  AND kjpt_kasse = @KjptKasse " +
                           "  AND kjpt_key_kast = @KjptKeyKast " +
                           "  AND kjpt_lfdnr = @KjptLfdnr";
            // Deletes one row by the same five key columns; its placeholders match
            // _ErstelleParameterListeFuerLoeschung exactly, including @KjptKasse.
            _SqlDelete = "DELETE FROM dbo.kjpt " +
                         "WHERE kjpt_mandant = @KjptMandant " +
                         "  AND kjpt_key_fili = @KjptKeyFili " +
                         "  AND kjpt_kasse = @KjptKasse " +
                         "  AND kjpt_key_kast = @KjptKeyKast " +
                         "  AND kjpt_lfdnr = @KjptLfdnr";

            // Rewrites all 15 non-key columns of one row; the key columns appear only in the WHERE
            // clause, so a changed key cannot be saved through this statement. The kasse filter
            // here is @KjptKasseNr, the name the save parameter list provides, not the @KjptKasse
            // used by delete and single select.
            _SqlUpdate = " UPDATE dbo.kjpt" +
                         "    SET kjpt_bonnr = @KjptBonnr," +
                         "        kjpt_kasse_id = @KjptKasseId," +
                         "        kjpt_tse_id = @KjptTseId," +
                         "        kjpt_tse_tanr = @KjptTseTanr," +
                         "        kjpt_tse_start = @KjptTseStart," +
                         "        kjpt_tse_ende = @KjptTseEnde," +
                         "        kjpt_tse_vorgangsart = @KjptTseVorgangsart," +
                         "        kjpt_tse_sig = @KjptTseSig," +
                         "        kjpt_tse_sigz = @KjptTseSigz," +
                         "        kjpt_tse_fehler = @KjptTseFehler," +
                         "        kjpt_tse_vorgangsdaten = @KjptTseVorgangsdaten," +
                         "        kjpt_anlagedatum = @KjptAnlagedatum," +
                         "        kjpt_pruefsumme = @KjptPruefsumme," +
                         "        kjpt_vergleich = @KjptVergleich," +
                         "        kjpt_abweichung = @KjptAbweichung" +
                         " WHERE kjpt_mandant = @KjptMandant" +
                         "   AND kjpt_key_fili = @KjptKeyFili" +
                         "   AND kjpt_kasse = @KjptKasseNr" +
                         "   AND kjpt_key_kast = @KjptKeyKast" +
                         "   AND kjpt_lfdnr = @KjptLfdnr";

            // Inserts all 20 columns using the same 20 parameter names as _SqlUpdate, so the
            // single array from _ErstelleParameterListeFuerSpeicherung fits either statement.
            _SqlInsert = "INSERT dbo.kjpt (kjpt_mandant, kjpt_key_fili, kjpt_kasse, kjpt_key_kast," +
                         "   kjpt_lfdnr, kjpt_bonnr, kjpt_kasse_id, kjpt_tse_id," +
                         "   kjpt_tse_tanr, kjpt_tse_start, kjpt_tse_ende, kjpt_tse_vorgangsart," +
                         "   kjpt_tse_sig, kjpt_tse_sigz, kjpt_tse_fehler, kjpt_tse_vorgangsdaten," +
                         "   kjpt_anlagedatum, kjpt_pruefsumme, kjpt_vergleich, kjpt_abweichung)" +
                         " VALUES (@KjptMandant, @KjptKeyFili, @KjptKasseNr, @KjptKeyKast," +
                         "   @KjptLfdnr, @KjptBonnr, @KjptKasseId, @KjptTseId," +
                         "   @KjptTseTanr, @KjptTseStart, @KjptTseEnde, @KjptTseVorgangsart," +
                         "   @KjptTseSig, @KjptTseSigz, @KjptTseFehler, @KjptTseVorgangsdaten," +
                         "   @KjptAnlagedatum, @KjptPruefsumme, @KjptVergleich, @KjptAbweichung)";
            // Removes every row of one mandant regardless of filiale or kasse, and expects a
            // parameter named @Mandant.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.kjpt WHERE kjpt_mandant = @Mandant";
        }

        /// <summary>
        /// Erstellt die List der Datenbankparameter für die Speicherung.
        /// </summary>
        /// <param name="element">Das Element für welches die Daten-Parameter evaluiert werden sollen.</param>
        /// <returns>Die Liste der Parameter.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kjpt element)
        {
            // Builds one parameter per column of _SqlUpdate and _SqlInsert, 20 in all. The kasse
            // value goes out as @KjptKasseNr, so renaming it here without changing both statements
            // would leave that placeholder undeclared. The statements refer to parameters by name,
            // not position, which is why Sigz may stand ahead of Sig.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@KjptMandant", element.kjpt_mandant),
                Abfragen.ErzeugeParameter("@KjptKeyFili", element.kjpt_key_fili),
                Abfragen.ErzeugeParameter("@KjptKasseNr", element.kjpt_kasse),
                Abfragen.ErzeugeParameter("@KjptKeyKast", element.kjpt_key_kast),
                Abfragen.ErzeugeParameter("@KjptLfdnr", element.kjpt_lfdnr),
                Abfragen.ErzeugeParameter("@KjptBonnr", element.kjpt_bonnr),
                Abfragen.ErzeugeParameter("@KjptKasseId", element.kjpt_kasse_id),
                Abfragen.ErzeugeParameter("@KjptTseId", element.kjpt_tse_id),
                Abfragen.ErzeugeParameter("@KjptTseTanr", element.kjpt_tse_tanr),
                Abfragen.ErzeugeParameter("@KjptTseStart", element.kjpt_tse_start),
                Abfragen.ErzeugeParameter("@KjptTseEnde", element.kjpt_tse_ende),
                Abfragen.ErzeugeParameter("@KjptTseVorgangsart", element.kjpt_tse_vorgangsart),
                Abfragen.ErzeugeParameter("@KjptTseSigz",element.kjpt_tse_sigz),
                Abfragen.ErzeugeParameter("@KjptTseSig", element.kjpt_tse_sig),
                Abfragen.ErzeugeParameter("@KjptTseFehler", element.kjpt_tse_fehler),
                Abfragen.ErzeugeParameter("@KjptTseVorgangsdaten", element.kjpt_tse_vorgangsdaten),
                Abfragen.ErzeugeParameter("@KjptAnlagedatum", element.kjpt_anlagedatum),
                Abfragen.ErzeugeParameter("@KjptPruefsumme", element.kjpt_pruefsumme),
                Abfragen.ErzeugeParameter("@KjptVergleich", element.kjpt_vergleich),
                Abfragen.ErzeugeParameter("@KjptAbweichung", element.kjpt_abweichung)
            };
        }

        /// <summary>
        /// Definiert die zusätzlichen (eigenen) SQL-Statements.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Reads the highest kjpt_tse_tanr for one mandant, filiale and kasse across all
            // kjpt_key_kast values. MAX ignores NULLs, and ISNULL turns an empty result into 0, so
            // the query returns one row even for a kasse without numbers. For example, stored
            // values 5, 9 and NULL give 9. NOLOCK reads without waiting on locks and can include
            // uncommitted rows. The alias keeps the column name kjpt_tse_tanr, the property
            // HoleMaxTanr reads.
            _SqlSelectMaxTanr =
                @"
SELECT ISNULL(MAX(kjpt_tse_tanr), 0) AS kjpt_tse_tanr 
  FROM dbo.kjpt WITH (NOLOCK) 
 WHERE kjpt_mandant = @KjptMandant 
   AND kjpt_key_fili = @KjptKeyFili 
   AND kjpt_kasse = @KjptKasse";

            // Writes only the checksum, comparison value and deviation flag of one row. @P1 to @P3
            // carry the values and @P4 to @P8 the five key columns, a numbering that
            // _ErstelleParameterListeFuerPruefsummen must follow.
            _SqlUpdatePruefsumme = " UPDATE dbo.kjpt" +
                                   "    SET kjpt_pruefsumme = @P1," +
                                   "        kjpt_vergleich = @P2," +
                                   "        kjpt_abweichung = @P3" +
                                   " WHERE kjpt_mandant = @P4" +
                                   "   AND kjpt_key_fili = @P5" +
                                   "   AND kjpt_kasse = @P6" +
                                   "   AND kjpt_key_kast = @P7" +
                                   "   AND kjpt_lfdnr = @P8";

            // Writes only the deviation flag: @P1 is the flag and @P2 to @P6 are the five key
            // columns, mirrored in _ErstelleParameterListeFuerAbweichung.
            _SqlUpdateAbweichung = " UPDATE dbo.kjpt" +
                                   "    SET kjpt_abweichung = @P1" +
                                   " WHERE kjpt_mandant = @P2" +
                                   "   AND kjpt_key_fili = @P3" +
                                   "   AND kjpt_kasse = @P4" +
                                   "   AND kjpt_key_kast = @P5" +
                                   "   AND kjpt_lfdnr = @P6";
        }

        /// <summary>
        /// Ermittelt die höchste bekannte TAN-Nummer.
        /// </summary>
        /// <param name="serverParameter">Enthält die Verbindungs-Informationen.</param>
        /// <param name="filterkriterien">Enthält die Informationen der hinterlegten <see cref="T:System.Linq.Expressions.Expression`1" />.</param>
        /// <returns>Die höchste TAN-Nummer.</returns>
        public int HoleMaxTanr(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            // Passes _SqlSelectMaxTanr, whose only placeholders are @KjptMandant, @KjptKeyFili and
            // @KjptKasse, to the base filter query together with the caller's criteria.
            ObservableCollection<Kjpt> kjpts = this._HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectMaxTanr);

            // Because the query aggregates with ISNULL, a run that returns a row yields 0 for an
            // empty kasse. -1 therefore marks that no row came back at all, which callers can tell
            // apart from 0.
            if (kjpts == null || !kjpts.Any())
            {
                return -1;
            }

            // Only the first element is read. For a row from this query ISNULL keeps the value
            // non-null, so .Value does not throw; a highest stored number of 41 returns 41.
            return kjpts.First().kjpt_tse_tanr.Value;
        }

        #region IPruefsummenMapper Members

        /// <summary>
        /// Erzeugt das SQL-Statement zur Aktualisierung der Abwichungsinformation einer Prüfsummenzeile.
        /// </summary>
        /// <returns>Das SQL-Statement.</returns>
        protected override string _ErstelleStatementFuerAbweichung()
        {
            // Hands the base class the deviation-only update; the field stays null until
            // _DefiniereZusaetzlicheSqlStatements has assigned it.
            return _SqlUpdateAbweichung;
        }

        /// <summary>
        /// Erzeugt die Datenbank-Parameter-Liste zur Aktualisierung der Abwichungsinformation einer Prüfsummenzeile.
        /// </summary>
        /// <returns>Die Datenbank-Parameter-Liste.</returns>
        /// <param name="element"></param>
        protected override IDataParameter[] _ErstelleParameterListeFuerAbweichung(Kjpt element)
        {
            // Order and numbering follow _SqlUpdateAbweichung: @P1 is the new flag and @P2 to @P6
            // locate the row. Swapping two key entries would target another row or none, without
            // an error.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@P1", element.kjpt_abweichung),
                Abfragen.ErzeugeParameter("@P2", element.kjpt_mandant),
                Abfragen.ErzeugeParameter("@P3", element.kjpt_key_fili),
                Abfragen.ErzeugeParameter("@P4", element.kjpt_kasse),
                Abfragen.ErzeugeParameter("@P5", element.kjpt_key_kast),
                Abfragen.ErzeugeParameter("@P6", element.kjpt_lfdnr)
            }; 
        }

        /// <summary>
        /// Erzeugt das SQL-Statement zur Aktualisierung der Prüfsummen einer Prüfsummenzeile.
        /// </summary>
        /// <returns>Das SQL-Statement.</returns>
        protected override string _ErstelleStatementFuerPruefsummen()
        {
            // Returns the checksum-only update, which likewise stays null until
            // _DefiniereZusaetzlicheSqlStatements has assigned it.
            return _SqlUpdatePruefsumme;
        }

        /// <summary>
        /// Erzeugt die Datenbank-Parameter-Liste zur Aktualisierung der Prüfsummen einer Prüfsummenzeile.
        /// </summary>
        /// <returns>Die Datenbank-Parameter-Liste.</returns>
        /// <param name="element"></param>
        protected override IDataParameter[] _ErstelleParameterListeFuerPruefsummen(Kjpt element)
        {
            // Eight parameters in the numbering of _SqlUpdatePruefsumme: first the three values to
            // write, then the five key columns for the WHERE clause.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@P1", element.kjpt_pruefsumme),
                Abfragen.ErzeugeParameter("@P2", element.kjpt_vergleich),
                Abfragen.ErzeugeParameter("@P3", element.kjpt_abweichung),
                Abfragen.ErzeugeParameter("@P4", element.kjpt_mandant),
                Abfragen.ErzeugeParameter("@P5", element.kjpt_key_fili),
                Abfragen.ErzeugeParameter("@P6", element.kjpt_kasse),
                Abfragen.ErzeugeParameter("@P7", element.kjpt_key_kast),
                Abfragen.ErzeugeParameter("@P8", element.kjpt_lfdnr)
            };
        }
        #endregion

        /// <summary>
        /// Prüft die Schlüsselfelder des <see cref="Kjpt"/>-Elements.
        /// </summary>
        /// <param name="element">Das Element an dem die Schlüsselfelder geprueft werden sollen.</param>
        protected override void _PruefeSchluesselFelder(Kjpt element)
        {
            // Only mandant and kasse are checked, and a value of 0 or below in either fails.
            // kjpt_key_fili, kjpt_key_kast and kjpt_lfdnr pass unchecked whatever their value. The
            // exception carries no message or parameter name.
            if (element.kjpt_mandant <= 0 || element.kjpt_kasse <= 0)
                throw new System.ArgumentException();
       }
        #endregion 

        #region IAbbildungsMapper Members

        /// <summary>
        /// Erzeugt aus einem angegebenen Datensatz ein neues <see cref="_Abbildung"/>-Element.
        /// </summary>
        /// <param name="datensatz">Der Datensatz aus welchem das <see cref="Kjpt"/>-Element festgelegt werden soll.</param>
        /// <returns>Das neue <see cref="Kjpt"/>-Element.</returns>
        public override Kjpt ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Reads each column with the type the Kjpt property expects. Nullable types mark
            // columns that may hold NULL, such as the TSE id, TAN number, start, end and signature
            // counter, while mandant and kasse are read as byte. The element is marked
            // Unveraendert because it matches the stored row.
            return new Kjpt
            {
                kjpt_mandant = _ErmittleWert<byte>(datensatz, "kjpt_mandant"),
                kjpt_key_fili = _ErmittleWert<int>(datensatz, "kjpt_key_fili"),
                kjpt_kasse = _ErmittleWert<byte>(datensatz, "kjpt_kasse"),
                kjpt_key_kast = _ErmittleWert<int>(datensatz, "kjpt_key_kast"),
                kjpt_lfdnr = _ErmittleWert<int>(datensatz, "kjpt_lfdnr"),
                kjpt_bonnr = _ErmittleWert<string>(datensatz, "kjpt_bonnr"),
                kjpt_kasse_id = _ErmittleWert<string>(datensatz, "kjpt_kasse_id"),
                kjpt_tse_id = _ErmittleWert<int?>(datensatz, "kjpt_tse_id"),
                kjpt_tse_tanr = _ErmittleWert<int?>(datensatz, "kjpt_tse_tanr"),
                kjpt_tse_start = _ErmittleWert<DateTime?>(datensatz, "kjpt_tse_start"),
                kjpt_tse_ende = _ErmittleWert<DateTime?>(datensatz, "kjpt_tse_ende"),
                kjpt_tse_vorgangsart = _ErmittleWert<string>(datensatz, "kjpt_tse_vorgangsart"),
                kjpt_tse_sigz = _ErmittleWert<int?>(datensatz, "kjpt_tse_sigz"),
                kjpt_tse_sig = _ErmittleWert<string>(datensatz, "kjpt_tse_sig"),
                kjpt_tse_fehler = _ErmittleWert<string>(datensatz, "kjpt_tse_fehler"),
                kjpt_tse_vorgangsdaten = _ErmittleWert<string>(datensatz, "kjpt_tse_vorgangsdaten"),
                kjpt_anlagedatum = _ErmittleWert<DateTime>(datensatz, "kjpt_anlagedatum"),
                kjpt_pruefsumme = _ErmittleWert<string>(datensatz, "kjpt_pruefsumme"),
                kjpt_vergleich = _ErmittleWert<string>(datensatz, "kjpt_vergleich"),
                kjpt_abweichung = _ErmittleWert<bool>(datensatz, "kjpt_abweichung"),
                Status = ElementStatus.Unveraendert

            };
        }

        #region Datenzugriffsmethoden

        /// <summary>
        /// Erstellt die List der Datenbankparameter für die Löschung.
        /// </summary>
        /// <param name="element">Das Element für welches die Daten-Parameter evaluiert werden sollen.</param>
        /// <returns>Die Liste der Parameter.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kjpt element)
        {
            // Supplies only the five key columns, named as in _SqlDelete and _SqlSelectEinen, with
            // @KjptKasse for the kasse rather than the @KjptKasseNr of the save list.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@KjptMandant", element.kjpt_mandant),
                Abfragen.ErzeugeParameter("@KjptKeyFili", element.kjpt_key_fili),
                Abfragen.ErzeugeParameter("@KjptKasse", element.kjpt_kasse),
                Abfragen.ErzeugeParameter("@KjptKeyKast", element.kjpt_key_kast),
                Abfragen.ErzeugeParameter("@KjptLfdnr", element.kjpt_lfdnr)
            };
        }

        #endregion

        /// <summary>
        /// Setzt in das <see cref="_Abbildung"/>-Element die aktuell vorliegenden Fehlermeldungen.
        /// </summary>
        /// <param name="element">Das Element welches geprüft werden soll.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kjpt element)
        {
            // Replaces, rather than extends, the current messages with a fresh KjptPruefung result
            // for this element.
            AktuelleFehlermeldungen = new KjptPruefung().Pruefe(element);
        }
        #endregion
    }
}
