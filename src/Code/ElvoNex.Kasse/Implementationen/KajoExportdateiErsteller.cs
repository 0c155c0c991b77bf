/*
 * Writes the cash journal (Kajo) CSV export file and adds two check lines at its end: the number
 * of exported rows and whether their ids form an unbroken sequence. Callers must call
 * Initialisiere first, then SchreibeDateikopf, then FuegeZeilenAn for each record, and finally
 * SchreibePruefUndVorhandeneRestzeilen. Each added record has its id collected in
 * _KassenjournalId, and that list drives both check lines. The decimal separator and bon-text flag
 * are passed on to the record formatter, which turns each Kajo into a CSV line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Kasse.Implementationen;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Kasse
{
    public class KajoExportdateiErsteller : CsvExportSchreiberBasis<Kajo, Kajo>, IKajoExportdateiErsteller
    {
        /// <summary>
        /// Receives every record as it is added, with the same key that Initialisiere stored in
        /// _Schluessel.
        /// </summary>
        private readonly IKajoPruefsummenFueller _KajoPruefsummenFueller;
        private readonly IKajoExportSatzErsteller _KajoExportSatzErsteller;
        private string _DezimalTrennzeichen;
        private bool _ExportiereBonText;
        private string _Schluessel;
        /// <summary>
        /// Ids of all records added since the last Initialisiere. It is null until Initialisiere
        /// runs, so calling FuegeZeilenAn before Initialisiere throws a NullReferenceException.
        /// </summary>
        protected IList<int> _KassenjournalId;

        /// <summary>
        /// Null until Initialisiere runs. After that it starts empty on each run.
        /// </summary>
        public FehlerObjekt Fehler { get; private set; }

        public KajoExportdateiErsteller() 
            : this(new KajoCsvWandler(), 
                   new KajoExportSatzErsteller(),
                   new KajoPruefsummenFueller())
        { }

        public KajoExportdateiErsteller(ICsvWandler<Kajo, Kajo> exportWandler,
                                IKajoExportSatzErsteller csvExportSatzErsteller,
                                IKajoPruefsummenFueller kajoPruefsummenFueller)
            : base(exportWandler, csvExportSatzErsteller)
        {
            _KajoPruefsummenFueller = kajoPruefsummenFueller;
            _KajoExportSatzErsteller = csvExportSatzErsteller;
        }

        public KajoExportdateiErsteller(ICsvWandler<Kajo, Kajo> exportWandler,
                                        IKajoExportSatzErsteller csvExportSatzErsteller,
                                        IVerzeichnisBasisOperationen verzeichnisBasisOperationen,
                                        IDateiBasisOperationen dateiBasisOperationen,
                                        IDateiSchreiber dateiSchreiber,
                                        IDateiZipper dateiZipper,
                                        IKajoPruefsummenFueller kajoPruefsummenFueller)
            : base(exportWandler, csvExportSatzErsteller, verzeichnisBasisOperationen, dateiBasisOperationen, dateiSchreiber, dateiZipper)
        {
            _KajoExportSatzErsteller = csvExportSatzErsteller;
            _KajoPruefsummenFueller = kajoPruefsummenFueller;
        }

       
        /// <summary>
        /// Resets the collected ids and the error object, so one instance can be reused for another
        /// export.
        /// </summary>
        public void Initialisiere(string dezimalTrennzeichen, 
                                  bool exportiereBonText,
                                  string schluessel)
        {
            _UebernehmeParameter(dezimalTrennzeichen, exportiereBonText, schluessel);
            _Initialisiere();
        }

        private void _UebernehmeParameter(string dezimalTrennzeichen, bool exportiereBonText, string schluessel)
        {
            _DezimalTrennzeichen = dezimalTrennzeichen;
            _ExportiereBonText = exportiereBonText;
            _Schluessel = schluessel;
        }

        private void _Initialisiere()
        {
            Fehler = new FehlerObjekt();
            _KassenjournalId = new List<int>();
            // The formatter must get the separator and bon-text flag here, before any row is
            // written, or rows are formatted with null and false.
            _KajoExportSatzErsteller.Initialisiere(_DezimalTrennzeichen, _ExportiereBonText);
        }

        public void SchreibeDateikopf()
        {
            // The header line is the Bezeichnung of a freshly created Kajo, written to the
            // temporary export file.
            _DateiSchreiber.Schreibe(new List<string>() { new Kajo().Bezeichnung }, _TempExportdatei);
        }

        public void FuegeZeilenAn(Kajo kajo)
        {
            // The id is recorded before the row is written, so the row count and the gap check
            // cover every record passed in.
            _KassenjournalId.Add(kajo.id);
            // The checksum comparison runs on a one-element list holding only the current record.
            _KajoPruefsummenFueller.VergleichePruefsummenIn(new List<Kajo>() { kajo }, _Schluessel);
            SchreibeCsvZeile(kajo);
        }

        public void SchreibePruefUndVorhandeneRestzeilen()
        {
            // Remaining rows go out first, so the check lines end up after all data rows.
            SchreibeVorhandeneRestzeilen();
            _FuegePruefzeilenHinzu();
        }

        private void _FuegePruefzeilenHinzu()
        {
            // With no records there is nothing to count or check, so no check lines are written.
            if (_KassenjournalId == null || !_KassenjournalId.Any())
            {
                LogSchreiber.Schreibe("KajoExportdateiErsteller: Keine Daten vorhanden.");
                return;
            }
            _FuegeAnzahlDerZeilenHinzu();
            _FuegePruefzeileFuerIdsHinzu();
        }

        private void _FuegeAnzahlDerZeilenHinzu()
        {
            // The leading semicolons move the text into a later column, away from the data
            // columns.
            _DateiSchreiber.Schreibe(new List<string>() { ";;;;;;;;;;;" + "Anzahl Zeilen: " + _KassenjournalId.Count }, _TempExportdatei);
        }

        private void _FuegePruefzeileFuerIdsHinzu()
        {
            bool checkLaeuft = _SindDieIdsLueckenlos();
            _DateiSchreiber.Schreibe(new List<string>() { ";;;;;;;;;;;" + "Zeilen sind lückenlos: " + (checkLaeuft ? "ja" : "nein") }, _TempExportdatei);
        }

        /// <summary>
        /// The ids are gap-free when every value from the minimum up to minimum + count − 1 is
        /// present. Example: ids {5, 6, 7} give the range 5..7 and all three are found, so the
        /// result is true. Ids {5, 7, 8} also give 5..7, but 6 is missing, so the result is false.
        /// Duplicates such as {5, 5, 6} make the range 5..7, and 7 is missing, so the result is
        /// false. Contains scans the list for every value in the range. Any exception counts as a
        /// gap.
        /// </summary>
        private bool _SindDieIdsLueckenlos()
        {
            // The caller has already returned on an empty list, so Min does not throw here.
            int minId = _KassenjournalId.Min(x => x);
            int maxId = minId + _KassenjournalId.Count - 1;
            try
            {
                for (int keyKast = minId; keyKast <= maxId; keyKast++)
                {
                    if (!_KassenjournalId.Contains(keyKast))
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
