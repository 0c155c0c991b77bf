using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererTransactions : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer =
              "DSFinV-K: Fehler beim Erstellen der Exportdateien für die Bonköpfe.";
        private readonly IDsFinVkExportMapperTransactions _DsFinVkExportMapperTransactions;

        private IDbZugriff _DbZugriff;
        public DsFinVkExportiererTransactions() : this(new DsFinVkExportMapperTransactions())
        {
        }

        public DsFinVkExportiererTransactions(IDsFinVkExportMapperTransactions dsFinVkExportMapperTransactions)
        {
            _DsFinVkExportMapperTransactions = dsFinVkExportMapperTransactions;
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
                return _DsFinVkExportMapperTransactions.ErmittleUndSchreibeDaten(exportParameter, 
                    tabellenname);
            }
            catch (Exception ex)
            {
                LogSchreiber.Schreibe(_FehlermeldungExportierer + " " + ex.Message);
                return new FehlerObjekt(ex.Message, _FehlermeldungExportierer);
            }
        }

        private void _Initialisiere()
        {
            if (_DsFinVkExportMapperTransactions != null)
            {
                _DsFinVkExportMapperTransactions.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
