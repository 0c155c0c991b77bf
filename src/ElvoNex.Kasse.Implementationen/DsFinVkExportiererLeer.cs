using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererLeer : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer =
              "DSFinV-K: Fehler beim Erstellen der Exportdateien für die nicht geführten Tabellen.";
        private readonly IDsFinVkExportMapperLeer _DsFinVkExportMapperLeer;

        private IDbZugriff _DbZugriff;
        public DsFinVkExportiererLeer() : this(new DsFinVkExportMapperLeer())
        {
        }

        public DsFinVkExportiererLeer(IDsFinVkExportMapperLeer dsFinVkExportMapperLeer)
        {
            _DsFinVkExportMapperLeer = dsFinVkExportMapperLeer;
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
                return _DsFinVkExportMapperLeer.ErmittleUndSchreibeDaten(exportParameter, 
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
            if (_DsFinVkExportMapperLeer != null)
            {
                _DsFinVkExportMapperLeer.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
