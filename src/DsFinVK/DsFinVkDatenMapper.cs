/*
 * Runs a CSV export for records of type T1 through the export writers in _ExportSchreiber.
 * ErmittleUndSchreibeDaten first initialises every writer with the export path, the decimal
 * separator and UTF-8. It then calls the subclass hook _ErmittleUndSchreibe, which fetches the
 * data and passes each record to _SchreibeZeilen. If no errors were recorded, every writer writes
 * its remaining lines, creates an empty file if it has none, and moves its file. Errors are
 * collected in AktuelleFehlermeldungen instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Datenzugriff
{
    public abstract class DsFinVkDatenMapper<T1>: DatenMapper<T1> where T1 : class, IAbbildung
    {
        /// <summary>
        /// Every step loops over this list in list order, so subclasses must fill it before the
        /// export runs; if it is null, the first loop throws and only that exception's message is
        /// recorded.
        /// </summary>
        protected IList<IDsFinVkExportSchreiber<T1>> _ExportSchreiber;

        protected abstract void _InitialisiereExportSchreiber();

        /// <summary>
        /// Subclass hook that reads the data for tabellenname and calls _SchreibeZeilen for each
        /// record; any error it adds to AktuelleFehlermeldungen stops the run before the finishing
        /// steps.
        /// </summary>
        protected abstract void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname);
        
        protected DsFinVkDatenMapper()
        {
        }

        protected DsFinVkDatenMapper(IDbZugriff dbZugriff)
        : base(dbZugriff)
        {
        }

        /// <summary>
        /// Returns the same collection the steps appended to, so callers inspect it rather than
        /// catching exceptions.
        /// </summary>
        public FehlerObjekt ErmittleUndSchreibeDaten(IDsFinVkParameter exportParameter, string tabellenname)
        {
            _ErmittleUndSchreibeDaten(exportParameter, tabellenname);
            return AktuelleFehlermeldungen;
        }

        private void _ErmittleUndSchreibeDaten(IDsFinVkParameter exportParameter, string tabellenname)
        {
            try
            {
                _BereiteExportSchreiberVor(exportParameter);
                _ErmittleUndSchreibe(exportParameter, tabellenname);
                // When the data step has recorded an error, no remaining lines are written, no
                // empty files are created and no files are moved.
                if (AktuelleFehlermeldungen.HatFehler())
                    return;

                _SchreibeRestzeilen();
                _SchreibeLeereDateiWennNichtVorhanden();
                _VerschiebeDateien();
            }
            catch (Exception e)
            {
                // An exception from any step ends the run at that step, and only its message is
                // kept.
                AktuelleFehlermeldungen.Add(e.Message);
            }
        }

        private void _BereiteExportSchreiberVor(IDsFinVkParameter exportParameter)
        {
            foreach (IDsFinVkExportSchreiber<T1> exportSchreiber in _ExportSchreiber)
            {
                exportSchreiber.InitialisiereCsvExport(exportParameter.Pfad, exportParameter.DezimalTrennzeichen, Encoding.UTF8);
            }
        }

        /// <summary>
        /// Every writer in the list receives the same record.
        /// </summary>
        protected void _SchreibeZeilen(T1 exportBeleg)
        {
            foreach (IDsFinVkExportSchreiber<T1> exportSchreiber in _ExportSchreiber)
            {
                exportSchreiber.SchreibeCsvZeile(exportBeleg);
            }
        }

        private void _SchreibeRestzeilen()
        {
            foreach (IDsFinVkExportSchreiber<T1> exportSchreiber in _ExportSchreiber)
            {
                exportSchreiber.SchreibeVorhandeneRestzeilen();
            }
        }

        private void _SchreibeLeereDateiWennNichtVorhanden()
        {
            foreach (IDsFinVkExportSchreiber<T1> exportSchreiber in _ExportSchreiber)
            {
                exportSchreiber.SchreibeLeereDateiWennNichtVorhanden();
            }
        }

        private void _VerschiebeDateien()
        {
            foreach (IDsFinVkExportSchreiber<T1> exportSchreiber in _ExportSchreiber)
            {
                exportSchreiber.VerschiebeCsvExport();
            }
        }
    }
}
