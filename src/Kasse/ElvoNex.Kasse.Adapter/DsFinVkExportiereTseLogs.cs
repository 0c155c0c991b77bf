/*
 * Writes TSE log archives to disk for a DSFinV-K export. Initialisiere must be called first: it
 * stores the database access and hands it to the mapper, which Exportiere then uses to load the
 * log records for the given table. The log bytes of each record go into their own .tar file in the
 * export folder. Mapper errors and exceptions are returned as a FehlerObjekt instead of being
 * thrown to the caller.
 */
using Abbildungen;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using ElvoNex.Kasse.Abbildungen;
using Implementationen;
using ElvoNex.Resourcen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiereTseLogs : IDsFinVkExportierer
    {
        /// <summary>
        /// Used both as the log prefix and as the text of the returned error object when the export
        /// throws.
        /// </summary>
        private const string _FehlermeldungExportierer = "DSFinV-K: Fehler beim Erstellen der Exportdateien für die TSE-Logs.";

        private IDsFinVkKassenabschlussLogdateiExportiererMapper _KassenabschlussLogdateiExportiererMapper;
        private IDateiBasisOperationen _DateiBasisOperationen;
        private IDbZugriff _DbZugriff;

        public DsFinVkExportiereTseLogs()
            : this(new DsFinVkKassenabschlussLogdateiExportiererMapper(), new DateiBasisOperationen())
        {
        }

        public DsFinVkExportiereTseLogs(IDsFinVkKassenabschlussLogdateiExportiererMapper kassenabschlussLogdateiExportiererMapper, IDateiBasisOperationen dateiBasisOperationen)
        {
            _KassenabschlussLogdateiExportiererMapper = kassenabschlussLogdateiExportiererMapper;
            _DateiBasisOperationen = dateiBasisOperationen;
        }

        /// <summary>
        /// Must run before Exportiere so that the mapper has its database access.
        /// </summary>
        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            _Initialisiere();
        }


        public FehlerObjekt Exportiere(IDsFinVkParameter exportParameter, string tabellenname)
        {
            try
            {
                IList<DsFinVkExportTseLog> exportTseLogs = _KassenabschlussLogdateiExportiererMapper.HoleAlleFuer(exportParameter, tabellenname);

                // The mapper reports problems through AktuelleFehlermeldungen instead of
                // exceptions. Those messages are returned as they are, and no file is written.
                if (_KassenabschlussLogdateiExportiererMapper.AktuelleFehlermeldungen != null && _KassenabschlussLogdateiExportiererMapper.AktuelleFehlermeldungen.HatFehler())
                {
                    return _KassenabschlussLogdateiExportiererMapper.AktuelleFehlermeldungen;
                }

                foreach (var exportTseLog in exportTseLogs)
                {
                    // For example, Filiale 3, Kasse 1, Keykast 42 and Id 7 give
                    // TseLog_3_1_42_7.tar inside exportParameter.Pfad.
                    string dateipfad = _DateiBasisOperationen.FuegeZusammen(exportParameter.Pfad, "TseLog_" + exportTseLog.Filiale + "_" + exportTseLog.Kasse + "_" + exportTseLog.Keykast + "_" + exportTseLog.Id + ".tar");
                    _DateiBasisOperationen.SchreibeByteArrayInDatei(dateipfad, exportTseLog.Log);
                }

                // An empty FehlerObjekt signals success.
                return new FehlerObjekt();
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while writing a file, is logged and turned
                // into an error object. Files already written before the failure stay on disk.
                LogSchreiber.Schreibe(_FehlermeldungExportierer + " " + ex.Message);
                return new FehlerObjekt(ex.Message, _FehlermeldungExportierer, FehlerNummer.LeererText);
            }
            
        }

        private void _Initialisiere()
        {
            // With no mapper set, initialisation is skipped without error.
            if (_KassenabschlussLogdateiExportiererMapper != null)
            {
                _KassenabschlussLogdateiExportiererMapper.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
