/*
 * Runs the VAT part of the DSFinV-K export by delegating to an injected IDsFinVkExportMapperUst.
 * Initialisiere stores the database access and hands it to the mapper, and Exportiere asks the
 * mapper to read and write the data for one table name. Any exception is caught, logged and
 * returned as a FehlerObjekt instead of propagating.
 */
using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererUst : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer =
              "DSFinV-K: Fehler beim Erstellen der Exportdateien für die Mehrwertsteuer.";
        private readonly IDsFinVkExportMapperUst _DsFinVkExportMapperUst;

        private IDbZugriff _DbZugriff;
        public DsFinVkExportiererUst() : this(new DsFinVkExportMapperUst())
        {
        }

        public DsFinVkExportiererUst(IDsFinVkExportMapperUst dsFinVkExportMapperUst)
        {
            _DsFinVkExportMapperUst = dsFinVkExportMapperUst;
        }

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            _Initialisiere();
        }

        public FehlerObjekt Exportiere(IDsFinVkParameter exportParameter, 
            string tabellenname)
        {
            try
            {
                return _DsFinVkExportMapperUst.ErmittleUndSchreibeDaten(exportParameter, 
                    tabellenname);
            }
            catch (Exception ex)
            {
                // The log line joins the fixed text and the exception message, while the returned
                // FehlerObjekt keeps the two apart.
                LogSchreiber.Schreibe(_FehlermeldungExportierer + " " + ex.Message);
                return new FehlerObjekt(ex.Message, _FehlermeldungExportierer);
            }
        }

        private void _Initialisiere()
        {
            // A null mapper is skipped here, so Initialisiere does not throw because of it.
            if (_DsFinVkExportMapperUst != null)
            {
                _DsFinVkExportMapperUst.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
