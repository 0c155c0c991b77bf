using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererReferences : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer =
              "DSFinV-K: Fehler beim Erstellen der Exportdateien für die Referenzen.";
        private readonly IDsFinVkExportMapperReferences _DsFinVkExportMapperReferences;

        private IDbZugriff _DbZugriff;
        public DsFinVkExportiererReferences() : this(new DsFinVkExportMapperReferences())
        {
        }

        public DsFinVkExportiererReferences(IDsFinVkExportMapperReferences dsFinVkExportMapperReferences)
        {
            _DsFinVkExportMapperReferences = dsFinVkExportMapperReferences;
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
                return _DsFinVkExportMapperReferences.ErmittleUndSchreibeDaten(exportParameter, 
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
            if (_DsFinVkExportMapperReferences != null)
            {
                _DsFinVkExportMapperReferences.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
