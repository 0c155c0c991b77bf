/*
 * Maps rows of the kalv table, keyed by kalv_mandant, kalv_key_fili, kalv_kasse, kalv_key_kast,
 * kalv_lfdnr and kalv_posart, to Kalv objects and back into parameter arrays for insert, update
 * and delete. As hooks of DatenMapper<Kalv>, the two Definiere methods fill the SQL fields,
 * ErzeugeDatenObjektAus builds one object per record, and the parameter-list, key-check and
 * error-check methods serve the write statements. The six key placeholders recur in
 * _SqlSelectEinen, _SqlDelete and the WHERE clause of _SqlUpdate, and the parameter arrays must
 * use the same names.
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
    /// Mapper-Klasse für Datenzugriffe auf die Tabelle "Kalv
    /// </summary>
    public class KalvMapper : DatenMapper<Kalv>, IKalvMapper
    {

        /// <summary>
        /// Definiert die Standard-SQL-Statements für die INSERT-, UPDATE-, DELETE und Standard-SELECT-Anweisungen.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns only the mandant column for each row of the mandant; no select on kalv
            // filters on a deletion date.
            this._SqlSelectKurzliste = "SELECT kalv_mandant FROM dbo.kalv WHERE kalv_mandant = @Mandant";
        }

        /// <summary>
        /// Definiert die Standard-SQL-Statements für die INSERT-, UPDATE-, DELETE und Standard-SELECT-Anweisungen.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Select-all restricted to the mandant through @Mandant rather than the @Kalv key
            // placeholders.
            _SqlSelectAlle                = @"SELECT * FROM dbo.kalv WHERE kalv_mandant = @Mandant";
            // One row is identified by six columns; kalv_posart is part of the key here, whereas
            // in kalu the posart column is a nullable data column outside the key.
            _SqlSelectEinen               = @"SELECT * FROM dbo.kalv WHERE kalv_mandant = @KalvMandant   AND kalv_key_fili = @KalvKeyFili   AND kalv_kasse = @KalvKasse   AND kalv_key_kast = @KalvKeyKast   AND kalv_lfdnr = @KalvLfdnr   AND kalv_posart = @KalvPosart";
            // Physical delete of the single row with that six-column key.
            _SqlDelete                    = @"DELETE FROM dbo.kalv WHERE kalv_mandant = @KalvMandant   AND kalv_key_fili = @KalvKeyFili   AND kalv_kasse = @KalvKasse   AND kalv_key_kast = @KalvKeyKast   AND kalv_lfdnr = @KalvLfdnr   AND kalv_posart = @KalvPosart";
            // Overwrites the five non-key columns; the six key columns appear only in the WHERE
            // clause and so cannot be changed by an update.
            _SqlUpdate                    = @" UPDATE dbo.kalv    SET kalv_nummer = @KalvNummer,        kalv_bezeichnung = @KalvBezeichnung,        kalv_menge = @KalvMenge,        kalv_betrag = @KalvBetrag,        kalv_anlagedatum = @KalvAnlagedatum WHERE kalv_mandant = @KalvMandant   AND kalv_key_fili = @KalvKeyFili   AND kalv_kasse = @KalvKasse   AND kalv_key_kast = @KalvKeyKast   AND kalv_lfdnr = @KalvLfdnr   AND kalv_posart = @KalvPosart";
            // Inserts all 11 columns, so every key value comes from the element rather than from
            // the database.
            _SqlInsert                    = @"INSERT dbo.kalv (kalv_mandant, kalv_key_fili, kalv_kasse, kalv_key_kast,   kalv_lfdnr, kalv_posart, kalv_nummer, kalv_bezeichnung,   kalv_menge, kalv_betrag, kalv_anlagedatum) VALUES (@KalvMandant, @KalvKeyFili, @KalvKasse, @KalvKeyKast,   @KalvLfdnr, @KalvPosart, @KalvNummer, @KalvBezeichnung,   @KalvMenge, @KalvBetrag, @KalvAnlagedatum)";
            // Deletes every kalv row of the mandant, across all kalv_key_fili and kalv_kasse
            // values.
            _SqlDeleteFuerFilter          = @"DELETE FROM dbo.kalv WHERE kalv_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft den Schlüssel des mitgegebenen Datenobjekts auf Gültigkeit.
        /// </summary>
        /// <param name="element">Das zu prüfende Datenobjekt.</param>
        protected override void _PruefeSchluesselFelder(Kalv element)
        {
            // Mandant, kalv_kasse and kalv_posart are checked; any of them being 0 throws, for
            // example kalv_posart 0 with mandant 1 and kalv_kasse 1. kalv_key_fili, kalv_key_kast
            // and kalv_lfdnr are not checked.
            if ((element.kalv_mandant < 1) || (element.kalv_kasse < 1) || (element.kalv_posart < 1))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erstellt ein Datenobjekt aus den Werten der Datensatzparameter.
        /// </summary>
        /// <param name="datensatz">Objekt, welches die Datensätze repräsentiert.</param>
        /// <returns>Einen Datensatz für Kalv.</returns>
        public override Kalv ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // kalv_posart is read as a plain Byte because it belongs to the key; kalv_menge and
            // kalv_betrag are nullable, kalv_anlagedatum is not. Status Unveraendert marks the
            // loaded row as unchanged.
            Kalv element = new Kalv
                {
                    kalv_mandant    = _ErmittleWert<Byte>(datensatz, "kalv_mandant"),
                    kalv_key_fili   = _ErmittleWert<Int32>(datensatz, "kalv_key_fili"),
                    kalv_kasse      = _ErmittleWert<Byte>(datensatz, "kalv_kasse"),
                    kalv_key_kast   = _ErmittleWert<Int32>(datensatz, "kalv_key_kast"),
                    kalv_lfdnr      = _ErmittleWert<Int32>(datensatz, "kalv_lfdnr"),
                    kalv_posart     = _ErmittleWert<Byte>(datensatz, "kalv_posart"),
                    kalv_nummer     = _ErmittleWert<string>(datensatz, "kalv_nummer"),
                    kalv_bezeichnung = _ErmittleWert<string>(datensatz, "kalv_bezeichnung"),
                    kalv_menge      = _ErmittleWert<Int32?>(datensatz, "kalv_menge"),
                    kalv_betrag     = _ErmittleWert<decimal?>(datensatz, "kalv_betrag"),
                    kalv_anlagedatum = _ErmittleWert<DateTime>(datensatz, "kalv_anlagedatum"),
                    Status          = ElementStatus.Unveraendert
                };

            return element;
        }

        /// <summary>
        /// Erstellt die Parameter-Liste zum Speichern.
        /// </summary>
        /// <param name="element">Das Datenobjekt, welches die Speicherung betrifft.</param>
        /// <returns>Eine Liste der Parameter zum Speichern.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kalv element)
        {
            // Supplies the 11 placeholders shared by _SqlInsert and _SqlUpdate; the names must
            // stay in step with both SQL texts.
            return new[]
                {
                    Abfragen.ErzeugeParameter("@KalvMandant", element.kalv_mandant),
                    Abfragen.ErzeugeParameter("@KalvKeyFili", element.kalv_key_fili),
                    Abfragen.ErzeugeParameter("@KalvKasse", element.kalv_kasse),
                    Abfragen.ErzeugeParameter("@KalvKeyKast", element.kalv_key_kast),
                    Abfragen.ErzeugeParameter("@KalvLfdnr", element.kalv_lfdnr),
                    Abfragen.ErzeugeParameter("@KalvPosart", element.kalv_posart),
                    Abfragen.ErzeugeParameter("@KalvNummer", element.kalv_nummer),
                    Abfragen.ErzeugeParameter("@KalvBezeichnung", element.kalv_bezeichnung),
                    Abfragen.ErzeugeParameter("@KalvMenge", element.kalv_menge),
                    Abfragen.ErzeugeParameter("@KalvBetrag", element.kalv_betrag),
                    Abfragen.ErzeugeParameter("@KalvAnlagedatum", element.kalv_anlagedatum)
                };
        }

        /// <summary>
        /// Erstellt die Parameter-Liste zum Löschen.
        /// </summary>
        /// <param name="element">Die Daten, welches den Löschvorgang betreffen.</param>
        /// <returns>Eine Liste der Parameter zum Löschen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kalv element)
        {
            // The six key placeholders of _SqlSelectEinen and _SqlDelete, including @KalvPosart.
            return new[]
                {
                    Abfragen.ErzeugeParameter("@KalvMandant", element.kalv_mandant),
                    Abfragen.ErzeugeParameter("@KalvKeyFili", element.kalv_key_fili),
                    Abfragen.ErzeugeParameter("@KalvKasse", element.kalv_kasse),
                    Abfragen.ErzeugeParameter("@KalvKeyKast", element.kalv_key_kast),
                    Abfragen.ErzeugeParameter("@KalvLfdnr", element.kalv_lfdnr),
                    Abfragen.ErzeugeParameter("@KalvPosart", element.kalv_posart)
                };
        }

        /// <summary>
        /// Prüft das Datenobjekt auf auftretende Fehler und setzt AktuelleFehlermeldungen.
        /// </summary>
        /// <param name="element">Das zu überprüfende Datenobjekt.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kalv element)
        {
            // Replaces any earlier messages with the result of KalvPruefung for this element.
            this.AktuelleFehlermeldungen = new KalvPruefung().Pruefe(element);
        }
    }
}
