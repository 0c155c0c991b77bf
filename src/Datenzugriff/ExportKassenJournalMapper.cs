using System.Data;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper-Klasse für Datenzugriffe auf die  Tabelle.
    /// </summary>
    public class ExportKassenJournalMapper : DatenMapper<ExportKassenJournal>, IExportKassenJournalMapper
    {
        /// <summary>
        /// Prüft den Schlüssel des mitgegebenen Datenobjekts auf Gültigkeit.
        /// </summary>
        /// <param name="element">Das zu prüfende Datenobjekt.</param>
        protected override void _PruefeSchluesselFelder(ExportKassenJournal element)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Erstellt ein Datenobjekt aus den Werten der Datensatzparameter.
        /// </summary>
        /// <param name="datensatz">Objekt, welches die Datensätze repräsentiert.</param>
        /// <returns>Einen Datensatz für den Kassenjournal-Export.</returns>
        public override ExportKassenJournal ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Definiert die Standard-SQL-Statements für die INSERT-, UPDATE-, DELETE und Standard-SELECT-
        /// Anweisungen.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
        }

        /// <summary>
        /// Erstellt die Parameter-Liste zum Löschen.
        /// </summary>
        /// <param name="element">Die Daten, welches den Löschvorgang betreffen.</param>
        /// <returns>Eine Liste der Parameter zum Löschen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(ExportKassenJournal element)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Erstellt die Parameter-Liste zum Speichern.
        /// </summary>
        /// <param name="element">Das Datenobjekt, welches die Speicherung betrifft.</param>
        /// <returns>Eine Liste der Parameter zum Speichern.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(ExportKassenJournal element)
        {
            throw new System.NotImplementedException();
        }
    }
}
