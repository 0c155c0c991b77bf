using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererZahlart : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer =
              "DSFinV-K: Fehler beim Erstellen der Exportdateien für die Zahlarten.";
        private readonly IDsFinVkExportMapperZahlart _DsFinVkExportMapperZahlart;

        private IDbZugriff _DbZugriff;
        public DsFinVkExportiererZahlart() : this(new DsFinVkExportMapperZahlart())
        {
        }

        public DsFinVkExportiererZahlart(IDsFinVkExportMapperZahlart dsFinVkExportMapperZahlart)
        {
            _DsFinVkExportMapperZahlart = dsFinVkExportMapperZahlart;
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
                return _DsFinVkExportMapperZahlart.ErmittleUndSchreibeDaten(exportParameter, 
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
            if (_DsFinVkExportMapperZahlart != null)
            {
                _DsFinVkExportMapperZahlart.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
