/*
 * DSFinV-K exporter for the TSE transaction files, built on an injected or default
 * IDsFinVkExportMapperTransaktionenTse. Initialisiere keeps the database access and hands it to
 * the mapper. Exportiere delegates to the mapper's ErmittleUndSchreibeDaten. Any exception is
 * logged and returned as a FehlerObjekt with FehlerNummer.NichtDefiniert, so callers receive a
 * result object rather than an exception.
 */
using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererTransactionsTse
        : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer = "DSFinV-K: Fehler beim Erstellen der Exportdateien für die Transactions TSE.";

        private readonly IDsFinVkExportMapperTransaktionenTse _DsFinVkExportMapperTransactionsTse;
        private IDbZugriff _DbZugriff;

        public DsFinVkExportiererTransactionsTse()
            : this(new DsFinVkExportMapperTransaktionenTse())
        {
        }

        public DsFinVkExportiererTransactionsTse(IDsFinVkExportMapperTransaktionenTse dsFinVkExportMapperTransactionsTse)
        {
            _DsFinVkExportMapperTransactionsTse = dsFinVkExportMapperTransactionsTse;
        }

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            // Stores the access first, because _Initialisiere reads the field when it calls
            // InitialisiereMapper.
            _Initialisiere();
        }

        public FehlerObjekt Exportiere(IDsFinVkParameter exportParameter, string tabellenname)
        {
            try
            {
                return _DsFinVkExportMapperTransactionsTse.ErmittleUndSchreibeDaten(exportParameter, tabellenname);
            }
            catch (Exception e)
            {
                // The log line joins the fixed message and e.Message with a space. The
                // FehlerObjekt keeps them as separate texts.
                LogSchreiber.Schreibe(_FehlermeldungExportierer + " " + e.Message);
                return new FehlerObjekt(e.Message, _FehlermeldungExportierer, FehlerNummer.NichtDefiniert);
            }
        }

        private void _Initialisiere()
        {
            // The null check covers only initialisation. With a null mapper, Exportiere's call
            // throws inside its try and comes back as a FehlerObjekt.
            if (_DsFinVkExportMapperTransactionsTse != null) { _DsFinVkExportMapperTransactionsTse.InitialisiereMapper(_DbZugriff); }
        }
    }
}
