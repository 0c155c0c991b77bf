using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererWaehrungen : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer =
              "DSFinV-K: Fehler beim Erstellen der Exportdateien für die Währungen.";
        private readonly IDsFinVkExportMapperWaehrungen _DsFinVkExportMapperWaehrungen;

        private IDbZugriff _DbZugriff;
        public DsFinVkExportiererWaehrungen() : this(new DsFinVkExportMapperWaehrungen())
        {
        }

        public DsFinVkExportiererWaehrungen(IDsFinVkExportMapperWaehrungen dsFinVkExportMapperWaehrungen)
        {
            _DsFinVkExportMapperWaehrungen = dsFinVkExportMapperWaehrungen;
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
                return _DsFinVkExportMapperWaehrungen.ErmittleUndSchreibeDaten(exportParameter, 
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
            if (_DsFinVkExportMapperWaehrungen != null)
            {
                _DsFinVkExportMapperWaehrungen.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
