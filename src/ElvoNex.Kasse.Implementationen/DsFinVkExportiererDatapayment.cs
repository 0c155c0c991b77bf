using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererDatapayment : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer =
              "DSFinV-K: Fehler beim Erstellen der Exportdateien für die Zahlarten der Bons.";
        private readonly IDsFinVkExportMapperDatapayment _DsFinVkExportMapperDatapayment;

        private IDbZugriff _DbZugriff;
        public DsFinVkExportiererDatapayment() : this(new DsFinVkExportMapperDatapayment())
        {
        }

        public DsFinVkExportiererDatapayment(IDsFinVkExportMapperDatapayment dsFinVkExportMapperDatapayment)
        {
            _DsFinVkExportMapperDatapayment = dsFinVkExportMapperDatapayment;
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
                return _DsFinVkExportMapperDatapayment.ErmittleUndSchreibeDaten(exportParameter, 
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
            if (_DsFinVkExportMapperDatapayment != null)
            {
                _DsFinVkExportMapperDatapayment.InitialisiereMapper(_DbZugriff);
            }
        }
    }
}
