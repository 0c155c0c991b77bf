using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererBelege : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer =
              "DSFinV-K: Fehler beim Erstellen der Exportdateien für die Bonpositionen.";
        private readonly IDsFinVkExportMapperBelege _DsFinVkExportMapperBelege;

        private IDbZugriff _DbZugriff;
        public DsFinVkExportiererBelege() : this(new DsFinVkExportMapperBelege())
        {
        }

        public DsFinVkExportiererBelege(IDsFinVkExportMapperBelege dsFinVkExportMapperBelege)
        {
            _DsFinVkExportMapperBelege = dsFinVkExportMapperBelege;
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
                return _DsFinVkExportMapperBelege.ErmittleUndSchreibeDaten(exportParameter, 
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
            if (_DsFinVkExportMapperBelege != null)
            {
                _DsFinVkExportMapperBelege.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
