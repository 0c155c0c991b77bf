/*
 * Runs the DSFinV-K export for one parameter set. ErstelleExporte first initialises every part and
 * has the table builder create and fill a temporary table. It then passes that table's name to
 * each exporter in list order, then to the TSE exporter, and last to the XML exporter, which also
 * receives the TSE exporter's column count. Once the table exists, it is deleted in a finally
 * block. Error objects returned by the parts are merged into Fehler, and an exception that escapes
 * is logged and added there too.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    /// <summary>
    /// Erstellt den DSFinV-K-Export einer Kasse und eines Zeitraums: legt die Tabelle der Kassenabschlüsse an,
    /// lässt jeden Exportierer seine Dateien schreiben, dann die index.xml mit so vielen Zertifikatsspalten,
    /// wie die tse.csv hat, und löscht die Tabelle wieder. Die Fehler aller Teile werden gesammelt.
    /// </summary>
    public class DsFinVkExportErsteller : IDsFinVkExportErsteller
    {
        /// <summary>
        /// Serves as both the log prefix and the second argument to Fehler.Add when an exception
        /// reaches ErstelleExporte.
        /// </summary>
        private const string _Fehlermeldung = "DSFinV-K: Fehler beim Erstellen des Exports.";

        private readonly IDsFinVkTabellenErstellerKast _TabellenErstellerKast;
        private readonly IList<IDsFinVkExportierer> _Exportierer;
        /// <summary>
        /// Held as the concrete type, not an interface, because _Exportiere reads its
        /// AnzahlSpaltenMax after the TSE export has run.
        /// </summary>
        private readonly DsFinVkExportiererTse _ExportiererTse;
        private readonly IDsFinVkExportiererXml _ExportiererXml;

        /// <summary>
        /// Wires the fixed set of parts; the second constructor lets each part be replaced.
        /// </summary>
        public DsFinVkExportErsteller()
            : this(new DsFinVkTabellenErstellerKast(),
                   _ErstelleExportierer(),
                   new DsFinVkExportiererTse(), new DsFinVkExportiererXml())
        {
        }

        /// <summary>
        /// The list order is the order in which _Exportiere runs the parts. Each mapper is created
        /// once and passed twice: as the mapper and, through its method group, as the write
        /// delegate. Initialisiere and Exportiere of the wrapper therefore act on the same
        /// instance. The text argument ends up in the wrapper's error message.
        /// </summary>
        private static IList<IDsFinVkExportierer> _ErstelleExportierer()
        {
            var stammdaten = new DsFinVkExportMapperStammdaten();
            var leer = new DsFinVkExportMapperLeer();
            var businesscases = new DsFinVkExportMapperBusinesscases();
            var zahlart = new DsFinVkExportMapperZahlart();
            var waehrungen = new DsFinVkExportMapperWaehrungen();
            var transactions = new DsFinVkExportMapperTransactions();
            var datapayment = new DsFinVkExportMapperDatapayment();
            var references = new DsFinVkExportMapperReferences();
            var belege = new DsFinVkExportMapperBelege();
            return new List<IDsFinVkExportierer>
            {
                new DsFinVkExportiererFuerMapper<DsFinVkExportStammdaten>(stammdaten, stammdaten.ErmittleUndSchreibeDaten, "die Stammdaten"),
                new DsFinVkExportiererFuerMapper<DsFinVkExportLeer>(leer, leer.ErmittleUndSchreibeDaten, "die nicht geführten Tabellen"),
                new DsFinVkExportiererUst(),
                new DsFinVkExportiererFuerMapper<DsFinVkExportBusinesscases>(businesscases, businesscases.ErmittleUndSchreibeDaten, "die Geschäftsvorfälle"),
                new DsFinVkExportiererFuerMapper<DsFinVkExportZahlart>(zahlart, zahlart.ErmittleUndSchreibeDaten, "die Zahlarten"),
                new DsFinVkExportiererFuerMapper<DsFinVkExportWaehrungen>(waehrungen, waehrungen.ErmittleUndSchreibeDaten, "die Währungen"),
                new DsFinVkExportiererFuerMapper<DsFinVkExportTransactions>(transactions, transactions.ErmittleUndSchreibeDaten, "die Bonköpfe"),
                new DsFinVkExportiererBonkopfUst(),
                new DsFinVkExportiererFuerMapper<DsFinVkExportDatapayment>(datapayment, datapayment.ErmittleUndSchreibeDaten, "die Zahlarten der Bons"),
                new DsFinVkExportiererFuerMapper<DsFinVkReferences>(references, references.ErmittleUndSchreibeDaten, "die Referenzen"),
                new DsFinVkExportiererTransactionsTse(),
                new DsFinVkExportiererFuerMapper<DsFinVkExportBeleg>(belege, belege.ErmittleUndSchreibeDaten, "die Bonpositionen"),
                new DsFinVkExportiereTseLogs()
            };
        }

        public DsFinVkExportErsteller(IDsFinVkTabellenErstellerKast tabellenErstellerKast,
            IList<IDsFinVkExportierer> exportierer, DsFinVkExportiererTse exportiererTse,
            IDsFinVkExportiererXml exportiererXml)
        {
            _TabellenErstellerKast = tabellenErstellerKast;
            _Exportierer = exportierer;
            _ExportiererTse = exportiererTse;
            _ExportiererXml = exportiererXml;
        }

        /// <summary>
        /// Replaced by a fresh object at the start of each ErstelleExporte call, so it holds only
        /// the errors of the latest run. It is null before the first call.
        /// </summary>
        public FehlerObjekt Fehler { get; private set; }

        public string Exportpfad { get; set; }

        public bool ErstelleExporte(IDsFinVkParameter exportParameter)
        {
            Fehler = new FehlerObjekt();

            try
            {
                _Initialisiere();
                // Table creation sits outside the inner try. The finally below therefore deletes
                // the table only after creation has returned. If creation throws, the outer catch
                // records the error and nothing is exported.
                _TabellenErstellerKast.ErstelleUndFuelleTemporaereTabelle(exportParameter);

                try
                {
                    _Exportiere(exportParameter, _TabellenErstellerKast.Tabellenname);
                }
                finally
                {
                    // Runs even when an exporter throws, so the temporary table is removed before
                    // the error is recorded. An exception from the deletion itself lands in the
                    // outer catch.
                    _TabellenErstellerKast.LoescheTabelle(exportParameter.ServerParameter);
                }
            }
            catch (Exception ex)
            {
                LogSchreiber.Schreibe(_Fehlermeldung + " " + ex.Message);
                Fehler.Add(ex.Message, _Fehlermeldung);
            }

            // True only when neither the parts nor the catch above recorded an error.
            return !Fehler.HatFehler();
        }

        /// <summary>
        /// Collects the error object of every part in turn. A part that returns errors does not
        /// stop the later parts.
        /// </summary>
        private void _Exportiere(IDsFinVkParameter exportParameter, string tabellenname)
        {
            foreach (var exportierer in _Exportierer)
            {
                Fehler.AddRange(exportierer.Exportiere(exportParameter, tabellenname));
            }

            // The TSE export must come before the XML export, because it determines the column
            // count passed on next.
            Fehler.AddRange(_ExportiererTse.Exportiere(exportParameter, tabellenname));
            // The column count comes from the TSE run just above; for example, a tse.csv with 3
            // certificate columns gives an index.xml with 3.
            Fehler.AddRange(_ExportiererXml.Exportiere(exportParameter, tabellenname, _ExportiererTse.AnzahlSpaltenMax));
        }

        /// <summary>
        /// Diese Klasse bekommt keinen Datenbankzugriff (ihre Schnittstelle hat keinen): alle Teile lesen über die
        /// Standardverbindung des Prozesses.
        /// </summary>
        private void _Initialisiere()
        {
            // Every part, the table builder included, receives the same null, and all of this
            // happens before the temporary table is created.
            _TabellenErstellerKast.Initialisiere(null);

            foreach (var exportierer in _Exportierer)
            {
                exportierer.Initialisiere(null);
            }

            _ExportiererTse.Initialisiere(null);
            _ExportiererXml.Initialisiere(null);
        }
    }
}
