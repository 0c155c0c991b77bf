using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererStammdaten : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer =
              "DSFinV-K: Fehler beim Erstellen der Exportdateien für die Stammdaten.";
        private readonly IDsFinVkExportMapperStammdaten _DsFinVkExportMapperStammdaten;

        private IDbZugriff _DbZugriff;
        public DsFinVkExportiererStammdaten() : this(new DsFinVkExportMapperStammdaten())
        {
        }

        public DsFinVkExportiererStammdaten(IDsFinVkExportMapperStammdaten dsFinVkExportMapperStammdaten)
        {
            _DsFinVkExportMapperStammdaten = dsFinVkExportMapperStammdaten;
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
                return _DsFinVkExportMapperStammdaten.ErmittleUndSchreibeDaten(exportParameter, 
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
            if (_DsFinVkExportMapperStammdaten != null)
            {
                _DsFinVkExportMapperStammdaten.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
