/*
 * Maps rows of the kabz table to Kabz objects and back for the shared DatenMapper base. It
 * supplies the SQL texts, the parameter arrays that feed them, the reading of a record into an
 * object, a key check and a validation hook. Single-row select, update and delete all identify a
 * row by the same six columns: posnr, bonnr, key_kast, kasse, mandant and key_fili. The parameter
 * names built below must match the @-names in these SQL strings exactly.
 */
using System.Data;
using GlobaleDefinitionen;


namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Diese Klasse ist verantwortlich das mapping vom db auf ganze datenobjekte und umgekehrt durchzuführen.
    /// </summary>
    public class KabzMapper : DatenMapper<Kabz>, IKabzMapper
    {
        #region Funktionen

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the kabz_mandant column, filtered by a single @Mandant
            // value.
            _SqlSelectKurzliste = "SELECT kabz_mandant FROM dbo.kabz WHERE kabz_mandant = @Mandant";
            // Update writes every non-key column and uses the six key columns only in the WHERE
            // clause, so an existing row's key cannot be changed through this statement.
            _SqlUpdate = @" UPDATE kabz    SET kabz_zahlungsart = @KabzZahlungsart,        kabz_betrag = @KabzBetrag,        kabz_belegnr = @KabzBelegnr,        kabz_belegdatum = @KabzBelegdatum,        kabz_kartentyp = @KabzKartentyp,        kabz_waer = @KabzWaer,        kabz_waer_betrag = @KabzWaerBetrag,        kabz_status = @KabzStatus,        kabz_dt_satzc1 = @KabzDtSatzc1,        kabz_dt_satzc2 = @KabzDtSatzc2,        kabz_transfer = @KabzTransfer,        kabz_transdat = @KabzTransdat,        kabz_editor = @KabzEditor,        kabz_editdat = @KabzEditdat,        kabz_key_guts = @KabzKeyGuts,        kabz_kurs = @KabzKurs,        kabz_mwst_betrag = @KabzMwstBetrag WHERE kabz_posnr = @KabzPosnr   AND kabz_bonnr = @KabzBonnr   AND kabz_key_kast = @KabzKeyKast   AND kabz_kasse = @KabzKasse   AND kabz_mandant = @KabzMandant   AND kabz_key_fili = @KabzKeyFili";
            // The insert lists the six key columns first and then the same non-key columns as the
            // update. Every @-name here needs a matching entry in
            // _ErstelleParameterListeFuerSpeicherung.
            _SqlInsert = @"INSERT kabz (kabz_posnr, kabz_bonnr, kabz_key_kast, kabz_kasse,   kabz_mandant, kabz_key_fili, kabz_zahlungsart, kabz_betrag,   kabz_belegnr, kabz_belegdatum, kabz_kartentyp, kabz_waer,   kabz_waer_betrag, kabz_status, kabz_dt_satzc1, kabz_dt_satzc2,   kabz_transfer, kabz_transdat, kabz_editor, kabz_editdat,   kabz_key_guts, kabz_kurs, kabz_mwst_betrag) VALUES (@KabzPosnr, @KabzBonnr, @KabzKeyKast, @KabzKasse,   @KabzMandant, @KabzKeyFili, @KabzZahlungsart, @KabzBetrag,   @KabzBelegnr, @KabzBelegdatum, @KabzKartentyp, @KabzWaer,   @KabzWaerBetrag, @KabzStatus, @KabzDtSatzc1, @KabzDtSatzc2,   @KabzTransfer, @KabzTransdat, @KabzEditor, @KabzEditdat,   @KabzKeyGuts, @KabzKurs, @KabzMwstBetrag)";
        }

        protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kabz element)
        {
         // One array serves both the insert and the update, so it holds all 23 names used by
         // either statement. The update simply uses the same key values in its WHERE clause.
         return new IDataParameter[]{
         Abfragen.ErzeugeParameter("@KabzPosnr", element.kabz_posnr),
         Abfragen.ErzeugeParameter("@KabzBonnr", element.kabz_bonnr),
         Abfragen.ErzeugeParameter("@KabzKeyKast", element.kabz_key_kast),
         Abfragen.ErzeugeParameter("@KabzKasse", element.kabz_kasse),
         Abfragen.ErzeugeParameter("@KabzMandant", element.kabz_mandant),
         Abfragen.ErzeugeParameter("@KabzKeyFili", element.kabz_key_fili),
         Abfragen.ErzeugeParameter("@KabzZahlungsart", element.kabz_zahlungsart),
         Abfragen.ErzeugeParameter("@KabzBetrag", element.kabz_betrag),
         Abfragen.ErzeugeParameter("@KabzBelegnr", element.kabz_belegnr),
         Abfragen.ErzeugeParameter("@KabzBelegdatum", element.kabz_belegdatum),
         Abfragen.ErzeugeParameter("@KabzKartentyp", element.kabz_kartentyp),
         Abfragen.ErzeugeParameter("@KabzWaer", element.kabz_waer),
         Abfragen.ErzeugeParameter("@KabzWaerBetrag", element.kabz_waer_betrag),
         Abfragen.ErzeugeParameter("@KabzStatus", element.kabz_status),
         Abfragen.ErzeugeParameter("@KabzDtSatzc1", element.kabz_dt_satzc1),
         Abfragen.ErzeugeParameter("@KabzDtSatzc2", element.kabz_dt_satzc2),
         Abfragen.ErzeugeParameter("@KabzTransfer", element.kabz_transfer),
         Abfragen.ErzeugeParameter("@KabzTransdat", element.kabz_transdat),
         Abfragen.ErzeugeParameter("@KabzEditor", element.kabz_editor),
         Abfragen.ErzeugeParameter("@KabzEditdat", element.kabz_editdat),
         Abfragen.ErzeugeParameter("@KabzKeyGuts", element.kabz_key_guts),
         Abfragen.ErzeugeParameter("@KabzKurs", element.kabz_kurs),
         Abfragen.ErzeugeParameter("@KabzMwstBetrag", element.kabz_mwst_betrag)
         };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // These mandant-wide statements take a single @Mandant parameter, which none of the
            // parameter lists in this class build.
            _SqlSelectAlle = "SELECT * FROM dbo.kabz WHERE kabz_mandant = @Mandant";
            // Single-row select and delete use the same six-column key as the update, with the
            // same parameter names as _ErstelleParameterListeFuerLoeschung.
            _SqlSelectEinen = @"SELECT * FROM kabz WHERE kabz_posnr = @KabzPosnr   AND kabz_bonnr = @KabzBonnr   AND kabz_key_kast = @KabzKeyKast   AND kabz_kasse = @KabzKasse   AND kabz_mandant = @KabzMandant   AND kabz_key_fili = @KabzKeyFili";
            _SqlDelete = @"DELETE FROM kabz WHERE kabz_posnr = @KabzPosnr   AND kabz_bonnr = @KabzBonnr   AND kabz_key_kast = @KabzKeyKast   AND kabz_kasse = @KabzKasse   AND kabz_mandant = @KabzMandant   AND kabz_key_fili = @KabzKeyFili";            
            _SqlDeleteFuerFilter = "DELETE FROM kabz WHERE kabz_mandant = @Mandant";
        }

        /// <summary>
        /// Rejects an element before it is written if its key is not usable.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kabz element)
        {
            // Only posnr, kasse and mandant must be positive; bonnr, key_kast and key_fili are not
            // checked. For example, posnr 0 with all else set still throws.
            if (element.kabz_posnr <= 0 || element.kabz_kasse <= 0 || element.kabz_mandant <= 0)
            {
                // The exception carries no message, so a caller cannot tell which key field
                // failed.
                throw new System.ArgumentException();
            }
        }

        public override Kabz ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
         // The C# types chosen here must fit the column types: values that may be NULL are read as
         // nullable (decimal?, DateTime?, byte?, int?), while the key columns, zahlungsart,
         // transfer, editor and editdat are read as non-nullable.
         var datenobjekt = new Kabz()
         {
           kabz_posnr = _ErmittleWert<short>(datensatz, "kabz_posnr"),
           kabz_bonnr = _ErmittleWert<int>(datensatz, "kabz_bonnr"),
           kabz_key_kast = _ErmittleWert<int>(datensatz, "kabz_key_kast"),
           kabz_kasse = _ErmittleWert<byte>(datensatz, "kabz_kasse"),
           kabz_mandant = _ErmittleWert<byte>(datensatz, "kabz_mandant"),
           kabz_key_fili = _ErmittleWert<int>(datensatz, "kabz_key_fili"),
           kabz_zahlungsart = _ErmittleWert<byte>(datensatz, "kabz_zahlungsart"),
           kabz_betrag = _ErmittleWert<decimal?>(datensatz, "kabz_betrag"),
           kabz_belegnr = _ErmittleWert<string>(datensatz, "kabz_belegnr"),
           kabz_belegdatum = _ErmittleWert<System.DateTime?>(datensatz, "kabz_belegdatum"),
           kabz_kartentyp = _ErmittleWert<string>(datensatz, "kabz_kartentyp"),
           kabz_waer = _ErmittleWert<string>(datensatz, "kabz_waer"),
           kabz_waer_betrag = _ErmittleWert<decimal?>(datensatz, "kabz_waer_betrag"),
           kabz_status = _ErmittleWert<byte?>(datensatz, "kabz_status"),
           kabz_dt_satzc1 = _ErmittleWert<string>(datensatz, "kabz_dt_satzc1"),
           kabz_dt_satzc2 = _ErmittleWert<string>(datensatz, "kabz_dt_satzc2"),
           kabz_transfer = _ErmittleWert<byte>(datensatz, "kabz_transfer"),
           kabz_transdat = _ErmittleWert<System.DateTime?>(datensatz, "kabz_transdat"),
           kabz_editor = _ErmittleWert<short>(datensatz, "kabz_editor"),
           kabz_editdat = _ErmittleWert<System.DateTime>(datensatz, "kabz_editdat"),
           kabz_key_guts = _ErmittleWert<int?>(datensatz, "kabz_key_guts"),
           kabz_kurs = _ErmittleWert<decimal?>(datensatz, "kabz_kurs"),
           kabz_mwst_betrag = _ErmittleWert<decimal?>(datensatz, "kabz_mwst_betrag"),
           kabz_anlagedatum = _ErmittleWert<System.DateTime>(datensatz, "kabz_anlagedatum"),
           Status = ElementStatus.Unveraendert
         };
         // The new object is marked Unveraendert, so it counts as unchanged until a caller edits
         // it. kabz_anlagedatum is read but does not appear in this class's insert or update, so a
         // change to it is not written back by them.
         return datenobjekt;
        }

        protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kabz element)
        {
         // Only the six key values are needed here, and their names match the select-one and
         // delete statements.
         return new IDataParameter[]{
         Abfragen.ErzeugeParameter("@KabzPosnr", element.kabz_posnr),
         Abfragen.ErzeugeParameter("@KabzBonnr", element.kabz_bonnr),
         Abfragen.ErzeugeParameter("@KabzKeyKast", element.kabz_key_kast),
         Abfragen.ErzeugeParameter("@KabzKasse", element.kabz_kasse),
         Abfragen.ErzeugeParameter("@KabzMandant", element.kabz_mandant),
         Abfragen.ErzeugeParameter("@KabzKeyFili", element.kabz_key_fili)
         };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Kabz element)
        {
         // Each call replaces AktuelleFehlermeldungen with the result of a new KabzPruefung, so
         // messages from an earlier element do not carry over.
         AktuelleFehlermeldungen = (new KabzPruefung()).Pruefe(element);
        }
        #endregion
    }
}
