using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererBusinesscases : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer =
              "DSFinV-K: Fehler beim Erstellen der Exportdateien für die Geschäftsvorfälle.";
        private readonly IDsFinVkExportMapperBusinesscases _DsFinVkExportMapperBusinesscases;

        private IDbZugriff _DbZugriff;
        public DsFinVkExportiererBusinesscases() : this(new DsFinVkExportMapperBusinesscases())
        {
        }

        public DsFinVkExportiererBusinesscases(IDsFinVkExportMapperBusinesscases dsFinVkExportMapperBusinesscases)
        {
            _DsFinVkExportMapperBusinesscases = dsFinVkExportMapperBusinesscases;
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
                return _DsFinVkExportMapperBusinesscases.ErmittleUndSchreibeDaten(exportParameter, 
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
            if (_DsFinVkExportMapperBusinesscases != null)
            {
                _DsFinVkExportMapperBusinesscases.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
