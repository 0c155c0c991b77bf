/*
 * DSFinV-K exporter for the Umsatzsteuer receipt-header files that delegates the work to an
 * IDsFinVkExportMapperBonkopfUst. Initialisiere stores the database access and passes it to the
 * mapper through InitialisiereMapper. Exportiere hands the parameters and table name to the mapper
 * and returns its FehlerObjekt. Any exception is logged and turned into a FehlerObjekt with
 * FehlerNummer.NichtDefiniert.
 */
using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkExportiererBonkopfUst
        : IDsFinVkExportierer
    {
        private const string _FehlermeldungExportierer = "DSFinV-K: Fehler beim Erstellen der Exportdateien für die Bonköpfe Umsatzsteuer.";

        private readonly IDsFinVkExportMapperBonkopfUst _DsFinVkExportMapperBonkopfUst;
        private IDbZugriff _DbZugriff;

        public DsFinVkExportiererBonkopfUst()
            : this(new DsFinVkExportMapperBonkopfUst())
        {
        }

        public DsFinVkExportiererBonkopfUst(IDsFinVkExportMapperBonkopfUst dsFinVkExportMapperBonkopfUst)
        {
            _DsFinVkExportMapperBonkopfUst = dsFinVkExportMapperBonkopfUst;
        }

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            // The database access object is used only to initialise the mapper. It is not read
            // anywhere else in the class.
            _Initialisiere();
        }

        public FehlerObjekt Exportiere(IDsFinVkParameter exportParameter, string tabellenname)
        {
            try
            {
                return _DsFinVkExportMapperBonkopfUst.ErmittleUndSchreibeDaten(exportParameter, tabellenname);
            }
            catch (Exception e)
            {
                // Logs the fixed message followed by the exception text. The returned FehlerObjekt
                // carries the same two texts separately.
                LogSchreiber.Schreibe(_FehlermeldungExportierer + " " + e.Message);
                return new FehlerObjekt(e.Message, _FehlermeldungExportierer, FehlerNummer.NichtDefiniert);
            }
        }

        private void _Initialisiere()
        {
            // A null mapper is skipped here. Exportiere then fails with a NullReferenceException,
            // which its catch turns into a FehlerObjekt.
            if (_DsFinVkExportMapperBonkopfUst != null) { _DsFinVkExportMapperBonkopfUst.InitialisiereMapper(_DbZugriff); }
        }
    }
}
