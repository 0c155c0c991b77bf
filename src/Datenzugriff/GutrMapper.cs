/*
 * Maps rows of the gutr table to Gutr objects and turns Gutr objects back into parameter arrays
 * for the insert, update and delete statements defined here. The overrides are hooks of
 * DatenMapper<Gutr>: the two Definiere methods fill the SQL fields, ErzeugeDatenObjektAus builds
 * one object per record, and the parameter-list, key-check and error-check methods serve the write
 * statements. Parameter names in each array must match the @Gutr placeholders in the matching SQL
 * text. HoleAlleAktivenRabattgutscheine adds one query that joins the guta table for the coupon
 * type description.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;

using ElvoNex;

using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.Utilities;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper-Klasse für Datenzugriffe auf  die  Tabelle.
    /// </summary>
    public class GutrMapper : DatenMapper<Gutr>, IGutrMapper
    {
        /// <summary>
        /// SQL text for HoleAlleAktivenRabattgutscheine; it is assigned only in
        /// _DefiniereZusaetzlicheSqlStatements, so that method has to have run before the query is
        /// executed.
        /// </summary>
        private string _SqlHoleAlleAktivenRabattgutscheine;

        /// <summary>
        /// Definiert die Standard-SQL-Statements für die INSERT-, UPDATE-, DELETE und Standard-SELECT-
        /// Anweisungen.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns only the mandant column for each coupon of the mandant whose gutr_deldat is
            // null; rows marked deleted are left out here and in both select-all variants.
            this._SqlSelectKurzliste = "SELECT gutr_mandant FROM dbo.gutr WHERE gutr_mandant = @Mandant AND gutr_deldat IS NULL";

            // Joined variant of the select-all query; the LEFT JOIN keeps coupons without a
            // matching guta row and supplies guta_Bez, which ErzeugeDatenObjektAus reads.
            // _DefiniereGenerierteSqlStatements also assigns _SqlSelectAlle, without the join, so
            // whichever of the two methods runs later decides which text is used.
            _SqlSelectAlle = @"SELECT * 
FROM dbo.gutr 
LEFT JOIN dbo.guta ON gutr_key_guta = guta_key_guta
WHERE gutr_mandant = @Mandant AND gutr_deldat IS NULL";

            // A row qualifies when its issue period starts now or later, or when its issue end is
            // now or later. For example, a coupon issued from ten days ago until twenty days ahead
            // matches through the second clause, one that ended yesterday matches neither, and one
            // starting next week matches through the first. Both clauses use GETDATE(), so the
            // database server's clock and time of day decide.
            _SqlHoleAlleAktivenRabattgutscheine = @"SELECT * 
FROM dbo.gutr 
LEFT JOIN dbo.guta ON gutr_key_guta = guta_key_guta
WHERE gutr_mandant = @Mandant AND gutr_deldat IS NULL AND (gutr_ausgabe_von >= GETDATE() OR GETDATE() <= gutr_ausgabe_bis)";
        }

        /// <summary>
        /// Erstellt ein Datenobjekt aus den Werten der Datensatzparameter.
        /// </summary>
        /// <param name="datensatz">Objekt, welches die Datensätze repräsentiert.</param>
        /// <returns>Einen Datensatz für Rabattgutscheine.</returns>
        public override Gutr ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Each column is read under its own name; thresholds and reductions 2 to 4,
            // gutr_deleditor and gutr_deldat are read as nullable types, the rest as plain types.
            // RabattArt is derived from the same bit as gutr_rabatt_in_prozent: true gives
            // RabattProzent.Prozent, false gives RabattProzent.Betrag. Status is set to
            // Unveraendert so that a freshly loaded coupon starts out unchanged.
            Gutr element = new Gutr
                {
                    gutr_mandant              = _ErmittleWert<byte>(datensatz, "gutr_mandant"),
                    gutr_key_gutr             = _ErmittleWert<Int32>(datensatz, "gutr_key_gutr"),
                    gutr_bezeichnung          = _ErmittleWert<string>(datensatz, "gutr_bezeichnung"),
                    gutr_ausgabe_von          = _ErmittleWert<DateTime>(datensatz, "gutr_ausgabe_von"),
                    gutr_ausgabe_bis          = _ErmittleWert<DateTime>(datensatz, "gutr_ausgabe_bis"),
                    gutr_einloesen_ab         = _ErmittleWert<DateTime>(datensatz, "gutr_einloesen_ab"),
                    gutr_laufzeit             = _ErmittleWert<Int16>(datensatz, "gutr_laufzeit"),
                    gutr_praefix              = _ErmittleWert<string>(datensatz, "gutr_praefix"),
                    gutr_key_guta             = _ErmittleWert<Int32>(datensatz, "gutr_key_guta"),
                    gutr_bontext_kopf         = _ErmittleWert<string>(datensatz, "gutr_bontext_kopf"),
                    gutr_bontext_fuss         = _ErmittleWert<string>(datensatz, "gutr_bontext_fuss"),
                    gutr_rabatt_in_prozent    = _ErmittleWert<bool>(datensatz, "gutr_rabatt_in_prozent"),
                    gutr_schwellwert1         = _ErmittleWert<decimal>(datensatz, "gutr_schwellwert1"),
                    gutr_reduzierung1         = _ErmittleWert<decimal>(datensatz, "gutr_reduzierung1"),
                    gutr_schwellwert2         = _ErmittleWert<decimal?>(datensatz, "gutr_schwellwert2"),
                    gutr_reduzierung2         = _ErmittleWert<decimal?>(datensatz, "gutr_reduzierung2"),
                    gutr_schwellwert3         = _ErmittleWert<decimal?>(datensatz, "gutr_schwellwert3"),
                    gutr_reduzierung3         = _ErmittleWert<decimal?>(datensatz, "gutr_reduzierung3"),
                    gutr_schwellwert4         = _ErmittleWert<decimal?>(datensatz, "gutr_schwellwert4"),
                    gutr_reduzierung4         = _ErmittleWert<decimal?>(datensatz, "gutr_reduzierung4"),
                    gutr_filialen             = _ErmittleWert<string>(datensatz, "gutr_filialen"),
                    gutr_filialkeys           = _ErmittleWert<string>(datensatz, "gutr_filialkeys"),
                    gutr_editor               = _ErmittleWert<Int16>(datensatz, "gutr_editor"),
                    gutr_editdat              = _ErmittleWert<DateTime>(datensatz, "gutr_editdat"),
                    gutr_deleditor            = _ErmittleWert<Int16?>(datensatz, "gutr_deleditor"),
                    gutr_deldat               = _ErmittleWert<DateTime?>(datensatz, "gutr_deldat"),
                    gutr_anlagedatum          = _ErmittleWert<DateTime>(datensatz, "gutr_anlagedatum"),

                    GutscheinArtBezeichnung   = _ErmittleWert<string>(datensatz, "guta_Bez"),
                    RabattArt                 = _ErmittleWert<bool>(datensatz, "gutr_rabatt_in_prozent") ? RabattProzent.Prozent : RabattProzent.Betrag,
                    Status                    = ElementStatus.Unveraendert
                };

            return element;
        }

        /// <summary>
        /// Aktuelle Rabatt-Gutscheine laden
        /// </summary>
        /// <param name="parameter">Server-Parameter-Objekt</param>
        /// <returns>Liste von Rabatt-Gutscheinen</returns>
        public virtual ObservableCollection<Gutr> HoleAlleAktivenRabattgutscheine(ServerParameter parameter)
        {
            // The server parameter is checked before _Initialisiere and the query run, so a bad
            // parameter fails before any database work.
            this._PruefeServerParameter(parameter);
            this._Initialisiere();

            // This query joins guta, so the guta_Bez column read by ErzeugeDatenObjektAus is
            // present in these rows.
            return _FuehreSqlStatementAus(parameter, _SqlHoleAlleAktivenRabattgutscheine);
        }

        /// <summary>
        /// Definiert die Standard-SQL-Statements für die INSERT-, UPDATE-, DELETE und Standard-SELECT-
        /// Anweisungen.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Unjoined select-all with the same filter as the joined one but without a guta_Bez
            // column; see the competing assignment in _DefiniereZusaetzlicheSqlStatements.
            _SqlSelectAlle = @"SELECT * FROM dbo.gutr WHERE gutr_mandant = @Mandant AND gutr_deldat IS NULL";

            // Looks up one coupon by the composite key of mandant and gutr_key_gutr without
            // checking gutr_deldat, so a coupon marked deleted is still found.
            _SqlSelectEinen = @"SELECT * FROM dbo.gutr WHERE gutr_mandant = @GutrMandant   AND gutr_key_gutr = @GutrKeyGutr";

            // Removes the row physically by the same key instead of setting gutr_deldat; its
            // placeholders are the two filled by _ErstelleParameterListeFuerLoeschung.
            _SqlDelete = @"DELETE FROM dbo.gutr WHERE gutr_mandant = @GutrMandant   AND gutr_key_gutr = @GutrKeyGutr";

            // Overwrites every non-key column, including gutr_deleditor and gutr_deldat, with the
            // element's values; mandant and gutr_key_gutr appear only in the WHERE clause, so an
            // update cannot move a coupon to another key.
            _SqlUpdate = @" UPDATE dbo.gutr    SET gutr_bezeichnung = @GutrBezeichnung,        gutr_ausgabe_von = @GutrAusgabeVon,        gutr_ausgabe_bis = @GutrAusgabeBis,        gutr_einloesen_ab = @GutrEinloesenAb,        gutr_laufzeit = @GutrLaufzeit,        gutr_praefix = @GutrPraefix,        gutr_key_guta = @GutrKeyGuta,        gutr_bontext_kopf = @GutrBontextKopf,        gutr_bontext_fuss = @GutrBontextFuss,        gutr_rabatt_in_prozent = @GutrRabattInProzent,        gutr_schwellwert1 = @GutrSchwellwert1,        gutr_reduzierung1 = @GutrReduzierung1,        gutr_schwellwert2 = @GutrSchwellwert2,        gutr_reduzierung2 = @GutrReduzierung2,        gutr_schwellwert3 = @GutrSchwellwert3,        gutr_reduzierung3 = @GutrReduzierung3,        gutr_schwellwert4 = @GutrSchwellwert4,        gutr_reduzierung4 = @GutrReduzierung4,        gutr_filialen = @GutrFilialen,        gutr_filialkeys = @GutrFilialkeys,        gutr_editor = @GutrEditor,        gutr_editdat = @GutrEditdat,        gutr_deleditor = @GutrDeleditor,        gutr_deldat = @GutrDeldat,        gutr_anlagedatum = @GutrAnlagedatum WHERE gutr_mandant = @GutrMandant   AND gutr_key_gutr = @GutrKeyGutr";

            // Writes all 27 columns, including gutr_key_gutr, so the key value comes from the
            // element and is not generated by this statement.
            _SqlInsert = @"INSERT dbo.gutr (gutr_mandant, gutr_key_gutr, gutr_bezeichnung, gutr_ausgabe_von,   gutr_ausgabe_bis, gutr_einloesen_ab, gutr_laufzeit, gutr_praefix,   gutr_key_guta, gutr_bontext_kopf, gutr_bontext_fuss, gutr_rabatt_in_prozent,   gutr_schwellwert1, gutr_reduzierung1, gutr_schwellwert2, gutr_reduzierung2,   gutr_schwellwert3, gutr_reduzierung3, gutr_schwellwert4, gutr_reduzierung4,   gutr_filialen, gutr_filialkeys, gutr_editor, gutr_editdat,   gutr_deleditor, gutr_deldat, gutr_anlagedatum) VALUES (@GutrMandant, @GutrKeyGutr, @GutrBezeichnung, @GutrAusgabeVon,   @GutrAusgabeBis, @GutrEinloesenAb, @GutrLaufzeit, @GutrPraefix,   @GutrKeyGuta, @GutrBontextKopf, @GutrBontextFuss, @GutrRabattInProzent,   @GutrSchwellwert1, @GutrReduzierung1, @GutrSchwellwert2, @GutrReduzierung2,   @GutrSchwellwert3, @GutrReduzierung3, @GutrSchwellwert4, @GutrReduzierung4,   @GutrFilialen, @GutrFilialkeys, @GutrEditor, @GutrEditdat,   @GutrDeleditor, @GutrDeldat, @GutrAnlagedatum)";

            // Deletes every coupon of the mandant whose gutr_deldat is null; rows already marked
            // deleted stay in the table.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.gutr WHERE gutr_mandant = @Mandant AND gutr_deldat IS NULL";
        }

        /// <summary>
        /// Prüft den Schlüssel des mitgegebenen Datenobjekts auf Gültigkeit.
        /// </summary>
        /// <param name="element">Das zu prüfende Datenobjekt.</param>
        protected override void _PruefeSchluesselFelder(Gutr element)
        {
            // Only the mandant is checked, not gutr_key_gutr. A mandant of 0 fails; any value from
            // 1 up passes.
            if ((element.gutr_mandant < 1))
            {
                // The exception carries no parameter name or message, so callers only learn that
                // the key is invalid.
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erstellt die Parameter-Liste zum Speichern.
        /// </summary>
        /// <param name="element">Das Datenobjekt, welches die Speicherung betrifft.</param>
        /// <returns>Eine Liste der Parameter zum Speichern.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Gutr element)
        {
            // The 27 entries cover every placeholder used by both _SqlInsert and _SqlUpdate;
            // renaming a column or placeholder means changing the SQL text and this array
            // together.
            return new[]
                {
                    Abfragen.ErzeugeParameter("@GutrMandant", element.gutr_mandant),
                    Abfragen.ErzeugeParameter("@GutrKeyGutr", element.gutr_key_gutr),
                    Abfragen.ErzeugeParameter("@GutrBezeichnung", element.gutr_bezeichnung),
                    Abfragen.ErzeugeParameter("@GutrAusgabeVon", element.gutr_ausgabe_von),
                    Abfragen.ErzeugeParameter("@GutrAusgabeBis", element.gutr_ausgabe_bis),
                    Abfragen.ErzeugeParameter("@GutrEinloesenAb", element.gutr_einloesen_ab),
                    Abfragen.ErzeugeParameter("@GutrLaufzeit", element.gutr_laufzeit),
                    Abfragen.ErzeugeParameter("@GutrPraefix", element.gutr_praefix),
                    Abfragen.ErzeugeParameter("@GutrKeyGuta", element.gutr_key_guta),
                    Abfragen.ErzeugeParameter("@GutrBontextKopf", element.gutr_bontext_kopf),
                    Abfragen.ErzeugeParameter("@GutrBontextFuss", element.gutr_bontext_fuss),
                    Abfragen.ErzeugeParameter("@GutrRabattInProzent", element.gutr_rabatt_in_prozent),
                    Abfragen.ErzeugeParameter("@GutrSchwellwert1", element.gutr_schwellwert1),
                    Abfragen.ErzeugeParameter("@GutrReduzierung1", element.gutr_reduzierung1),
                    Abfragen.ErzeugeParameter("@GutrSchwellwert2", element.gutr_schwellwert2),
                    Abfragen.ErzeugeParameter("@GutrReduzierung2", element.gutr_reduzierung2),
                    Abfragen.ErzeugeParameter("@GutrSchwellwert3", element.gutr_schwellwert3),
                    Abfragen.ErzeugeParameter("@GutrReduzierung3", element.gutr_reduzierung3),
                    Abfragen.ErzeugeParameter("@GutrSchwellwert4", element.gutr_schwellwert4),
                    Abfragen.ErzeugeParameter("@GutrReduzierung4", element.gutr_reduzierung4),
                    Abfragen.ErzeugeParameter("@GutrFilialen", element.gutr_filialen),
                    Abfragen.ErzeugeParameter("@GutrFilialkeys", element.gutr_filialkeys),
                    Abfragen.ErzeugeParameter("@GutrEditor", element.gutr_editor),
                    Abfragen.ErzeugeParameter("@GutrEditdat", element.gutr_editdat),
                    Abfragen.ErzeugeParameter("@GutrDeleditor", element.gutr_deleditor),
                    Abfragen.ErzeugeParameter("@GutrDeldat", element.gutr_deldat),
                    Abfragen.ErzeugeParameter("@GutrAnlagedatum", element.gutr_anlagedatum)
                };
        }

        /// <summary>
        /// Erstellt die Parameter-Liste zum Löschen.
        /// </summary>
        /// <param name="element">Die Daten, welches den Löschvorgang betreffen.</param>
        /// <returns>Eine Liste der Parameter zum Löschen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Gutr element)
        {
            // Only the two key placeholders of _SqlDelete and _SqlSelectEinen are supplied.
            return new[]
                {
                    Abfragen.ErzeugeParameter("@GutrMandant", element.gutr_mandant),
                    Abfragen.ErzeugeParameter("@GutrKeyGutr", element.gutr_key_gutr)
                };
        }

        /// <summary>
        /// Prüft das Datenobjekt auf auftretende Fehler und setzt AktuelleFehlermeldungen.
        /// </summary>
        /// <param name="element">Das zu überprüfende Datenobjekt.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Gutr element)
        {
            // Each call replaces AktuelleFehlermeldungen with a fresh result from GutrPruefung, so
            // messages from an earlier element do not carry over.
            AktuelleFehlermeldungen = new GutrPruefung().Pruefe(element);
        }
    }
}
