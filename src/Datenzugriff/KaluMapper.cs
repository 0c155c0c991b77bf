/*
 * Maps rows of the kalu table, keyed by kalu_mandant, kalu_key_fili, kalu_kasse, kalu_key_kast and
 * kalu_lfdnr, to Kalu objects and back into parameter arrays for insert, update and delete. As
 * hooks of DatenMapper<Kalu>, the two Definiere methods fill the SQL fields, ErzeugeDatenObjektAus
 * builds one object per record, and the parameter-list, key-check and error-check methods serve
 * the write statements. The five key placeholders recur in _SqlSelectEinen, _SqlDelete and the
 * WHERE clause of _SqlUpdate, and the parameter arrays must use the same names.
 */
using System;
using System.Data;

using ElvoNex;

using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.Utilities;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper-Klasse für Datenzugriffe auf die Tabelle "Kalu
    /// </summary>
    public class KaluMapper : DatenMapper<Kalu>, IKaluMapper
    {

        /// <summary>
        /// Definiert die Standard-SQL-Statements für die INSERT-, UPDATE-, DELETE und Standard-SELECT-Anweisungen.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns only the mandant column for each row of the mandant; unlike gutr, no select
            // on kalu filters on a deletion date.
            this._SqlSelectKurzliste = "SELECT kalu_mandant FROM dbo.kalu WHERE kalu_mandant = @Mandant";
        }

        /// <summary>
        /// Definiert die Standard-SQL-Statements für die INSERT-, UPDATE-, DELETE und Standard-SELECT-Anweisungen.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Select-all restricted to the mandant through @Mandant, a placeholder name distinct
            // from the @Kalu key placeholders of the single-row statements.
            _SqlSelectAlle                = @"SELECT * FROM dbo.kalu WHERE kalu_mandant = @Mandant";
            // One row is identified by all five key columns together, and each of them must be
            // supplied by _ErstelleParameterListeFuerLoeschung.
            _SqlSelectEinen               = @"SELECT * FROM dbo.kalu WHERE kalu_mandant = @KaluMandant   AND kalu_key_fili = @KaluKeyFili   AND kalu_kasse = @KaluKasse   AND kalu_key_kast = @KaluKeyKast   AND kalu_lfdnr = @KaluLfdnr";
            // Physical delete of the single row with that five-column key.
            _SqlDelete                    = @"DELETE FROM dbo.kalu WHERE kalu_mandant = @KaluMandant   AND kalu_key_fili = @KaluKeyFili   AND kalu_kasse = @KaluKasse   AND kalu_key_kast = @KaluKeyKast   AND kalu_lfdnr = @KaluLfdnr";
            // Overwrites the seven non-key columns; the five key columns appear only in the WHERE
            // clause and so cannot be changed by an update.
            _SqlUpdate                    = @" UPDATE dbo.kalu    SET kalu_posart = @KaluPosart,        kalu_bezeichnung = @KaluBezeichnung,        kalu_brutto = @KaluBrutto,        kalu_mwstkz = @KaluMwstkz,        kalu_prozent = @KaluProzent,        kalu_betrag = @KaluBetrag,        kalu_anlagedatum = @KaluAnlagedatum WHERE kalu_mandant = @KaluMandant   AND kalu_key_fili = @KaluKeyFili   AND kalu_kasse = @KaluKasse   AND kalu_key_kast = @KaluKeyKast   AND kalu_lfdnr = @KaluLfdnr";
            // Inserts all 12 columns, so every key value, including kalu_lfdnr, comes from the
            // element rather than from the database.
            _SqlInsert                    = @"INSERT dbo.kalu (kalu_mandant, kalu_key_fili, kalu_kasse, kalu_key_kast,   kalu_lfdnr, kalu_posart, kalu_bezeichnung, kalu_brutto,   kalu_mwstkz, kalu_prozent, kalu_betrag, kalu_anlagedatum) VALUES (@KaluMandant, @KaluKeyFili, @KaluKasse, @KaluKeyKast,   @KaluLfdnr, @KaluPosart, @KaluBezeichnung, @KaluBrutto,   @KaluMwstkz, @KaluProzent, @KaluBetrag, @KaluAnlagedatum)";
            // Deletes every kalu row of the mandant, across all kalu_key_fili and kalu_kasse
            // values.
            _SqlDeleteFuerFilter          = @"DELETE FROM dbo.kalu WHERE kalu_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft den Schlüssel des mitgegebenen Datenobjekts auf Gültigkeit.
        /// </summary>
        /// <param name="element">Das zu prüfende Datenobjekt.</param>
        protected override void _PruefeSchluesselFelder(Kalu element)
        {
            // Only mandant and kalu_kasse are checked: either being 0 throws, for example a row
            // with mandant 1 and kalu_kasse 0. kalu_key_fili, kalu_key_kast and kalu_lfdnr are not
            // checked at all.
            if ((element.kalu_mandant < 1) || (element.kalu_kasse < 1))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erstellt ein Datenobjekt aus den Werten der Datensatzparameter.
        /// </summary>
        /// <param name="datensatz">Objekt, welches die Datensätze repräsentiert.</param>
        /// <returns>Einen Datensatz für Kalu.</returns>
        public override Kalu ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // kalu_posart, kalu_brutto, kalu_mwstkz, kalu_prozent and kalu_betrag are read as
            // nullable types, while the key columns and kalu_anlagedatum are read as plain values.
            // Status Unveraendert marks the loaded row as unchanged.
            Kalu element = new Kalu
                {
                    kalu_mandant    = _ErmittleWert<Byte>(datensatz, "kalu_mandant"),
                    kalu_key_fili   = _ErmittleWert<Int32>(datensatz, "kalu_key_fili"),
                    kalu_kasse      = _ErmittleWert<Byte>(datensatz, "kalu_kasse"),
                    kalu_key_kast   = _ErmittleWert<Int32>(datensatz, "kalu_key_kast"),
                    kalu_lfdnr      = _ErmittleWert<Int32>(datensatz, "kalu_lfdnr"),
                    kalu_posart     = _ErmittleWert<Int32?>(datensatz, "kalu_posart"),
                    kalu_bezeichnung = _ErmittleWert<string>(datensatz, "kalu_bezeichnung"),
                    kalu_brutto     = _ErmittleWert<decimal?>(datensatz, "kalu_brutto"),
                    kalu_mwstkz     = _ErmittleWert<Int32?>(datensatz, "kalu_mwstkz"),
                    kalu_prozent    = _ErmittleWert<decimal?>(datensatz, "kalu_prozent"),
                    kalu_betrag     = _ErmittleWert<decimal?>(datensatz, "kalu_betrag"),
                    kalu_anlagedatum = _ErmittleWert<DateTime>(datensatz, "kalu_anlagedatum"),
                    Status          = ElementStatus.Unveraendert
                };

            return element;
        }

        /// <summary>
        /// Erstellt die Parameter-Liste zum Speichern.
        /// </summary>
        /// <param name="element">Das Datenobjekt, welches die Speicherung betrifft.</param>
        /// <returns>Eine Liste der Parameter zum Speichern.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kalu element)
        {
            // Supplies the 12 placeholders shared by _SqlInsert and _SqlUpdate; the names must
            // stay in step with both SQL texts.
            return new[]
                {
                    Abfragen.ErzeugeParameter("@KaluMandant", element.kalu_mandant),
                    Abfragen.ErzeugeParameter("@KaluKeyFili", element.kalu_key_fili),
                    Abfragen.ErzeugeParameter("@KaluKasse", element.kalu_kasse),
                    Abfragen.ErzeugeParameter("@KaluKeyKast", element.kalu_key_kast),
                    Abfragen.ErzeugeParameter("@KaluLfdnr", element.kalu_lfdnr),
                    Abfragen.ErzeugeParameter("@KaluPosart", element.kalu_posart),
                    Abfragen.ErzeugeParameter("@KaluBezeichnung", element.kalu_bezeichnung),
                    Abfragen.ErzeugeParameter("@KaluBrutto", element.kalu_brutto),
                    Abfragen.ErzeugeParameter("@KaluMwstkz", element.kalu_mwstkz),
                    Abfragen.ErzeugeParameter("@KaluProzent", element.kalu_prozent),
                    Abfragen.ErzeugeParameter("@KaluBetrag", element.kalu_betrag),
                    Abfragen.ErzeugeParameter("@KaluAnlagedatum", element.kalu_anlagedatum)
                };
        }

        /// <summary>
        /// Erstellt die Parameter-Liste zum Löschen.
        /// </summary>
        /// <param name="element">Die Daten, welches den Löschvorgang betreffen.</param>
        /// <returns>Eine Liste der Parameter zum Löschen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kalu element)
        {
            // The five key placeholders of _SqlSelectEinen and _SqlDelete, listed in the same
            // order as the key columns.
            return new[]
                {
                    Abfragen.ErzeugeParameter("@KaluMandant", element.kalu_mandant),
                    Abfragen.ErzeugeParameter("@KaluKeyFili", element.kalu_key_fili),
                    Abfragen.ErzeugeParameter("@KaluKasse", element.kalu_kasse),
                    Abfragen.ErzeugeParameter("@KaluKeyKast", element.kalu_key_kast),
                    Abfragen.ErzeugeParameter("@KaluLfdnr", element.kalu_lfdnr)
                };
        }

        /// <summary>
        /// Prüft das Datenobjekt auf auftretende Fehler und setzt AktuelleFehlermeldungen.
        /// </summary>
        /// <param name="element">Das zu überprüfende Datenobjekt.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kalu element)
        {
            // Replaces any earlier messages with the result of KaluPruefung for this element.
            this.AktuelleFehlermeldungen = new KaluPruefung().Pruefe(element);
        }
    }
}
