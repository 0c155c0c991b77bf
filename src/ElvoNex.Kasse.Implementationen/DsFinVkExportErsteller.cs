using System;
using System.Collections.Generic;
using ElvoNex.Kasse.Abbildungen;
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
        private const string _Fehlermeldung = "DSFinV-K: Fehler beim Erstellen des Exports.";

        private readonly IDsFinVkTabellenErstellerKast _TabellenErstellerKast;
        private readonly IList<IDsFinVkExportierer> _Exportierer;
        private readonly DsFinVkExportiererTse _ExportiererTse;
        private readonly IDsFinVkExportiererXml _ExportiererXml;

        public DsFinVkExportErsteller()
            : this(new DsFinVkTabellenErstellerKast(),
                   new List<IDsFinVkExportierer>
                   {
                       new DsFinVkExportiererStammdaten(),
                       new DsFinVkExportiererLeer(),
                       new DsFinVkExportiererUst(),
                       new DsFinVkExportiererBusinesscases(),
                       new DsFinVkExportiererZahlart(),
                       new DsFinVkExportiererWaehrungen(),
                       new DsFinVkExportiererTransactions(),
                       new DsFinVkExportiererBonkopfUst(),
                       new DsFinVkExportiererDatapayment(),
                       new DsFinVkExportiererReferences(),
                       new DsFinVkExportiererTransactionsTse(),
                       new DsFinVkExportiererBelege(),
                       new DsFinVkExportiereTseLogs()
                   },
                   new DsFinVkExportiererTse(), new DsFinVkExportiererXml())
        {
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

        public FehlerObjekt Fehler { get; private set; }

        public string Exportpfad { get; set; }

        public bool ErstelleExporte(IDsFinVkParameter exportParameter)
        {
            Fehler = new FehlerObjekt();

            try
            {
                _Initialisiere();
                _TabellenErstellerKast.ErstelleUndFuelleTemporaereTabelle(exportParameter);

                try
                {
                    _Exportiere(exportParameter, _TabellenErstellerKast.Tabellenname);
                }
                finally
                {
                    _TabellenErstellerKast.LoescheTabelle(exportParameter.ServerParameter);
                }
            }
            catch (Exception ex)
            {
                LogSchreiber.Schreibe(_Fehlermeldung + " " + ex.Message);
                Fehler.Add(ex.Message, _Fehlermeldung);
            }

            return !Fehler.HatFehler();
        }

        private void _Exportiere(IDsFinVkParameter exportParameter, string tabellenname)
        {
            foreach (var exportierer in _Exportierer)
            {
                Fehler.AddRange(exportierer.Exportiere(exportParameter, tabellenname));
            }

            Fehler.AddRange(_ExportiererTse.Exportiere(exportParameter, tabellenname));
            Fehler.AddRange(_ExportiererXml.Exportiere(exportParameter, tabellenname, _ExportiererTse.AnzahlSpaltenMax));
        }

        /// <summary>
        /// Diese Klasse bekommt keinen Datenbankzugriff (ihre Schnittstelle hat keinen): alle Teile lesen über die
        /// Standardverbindung des Prozesses.
        /// </summary>
        private void _Initialisiere()
        {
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
