/*
 * Runs a cash journal export from either a set of strings or a ServerParameter/ExportKassenJournal
 * pair. The parameters are converted and stored in fields, and then passed to the data finder,
 * which reads the records and writes the file. When the server parameters are missing or equal a
 * default instance, the register path is used. Otherwise the server path is used, and it also logs
 * any errors. Exportiere returns true only when the run produced no errors. Invalid parameters and
 * exceptions are reported through Fehler.
 */
using System;
using System.Globalization;
using GlobaleDefinitionen;
using static ElvoNex.LogSchreiber;

namespace ElvoNex.Kasse
{
    public class KajoExportDurchfuehrer : IKajoExportDurchfuehrer
    {
        private readonly IKajoExportdatenErmittler _DatenErmittler;

        private string _ExportDatei;
        private string _DezimalTrennzeichen;
        private bool _ExportiereBonText;
        private string _Schluessel;

        private int _KeyFili;
        private byte _Kasse;
        private DateTime _DatumVon;
        private DateTime _DatumBis;
        private int _KleinerKeyKast;

        private ServerParameter _ServerParameter;
        private ExportKassenJournal _Parameter;

        private FehlerObjekt _Fehler;
        public FehlerObjekt Fehler
        {
            // Created on first read, so callers never get null, even before any export has run.
            get { return _Fehler ?? (_Fehler = new FehlerObjekt()); }
            set { _Fehler = value; }
        }

        public KajoExportDurchfuehrer()
            : this(new KajoExportdatenErmittler())
        { }

        public KajoExportDurchfuehrer(IKajoExportdatenErmittler datenErmittler)
        {
            _DatenErmittler = datenErmittler;
        }

        public bool Exportiere(string keyFili,
                               string kasse,
                               string datumVon,
                               string datumBis,
                               string exportDatei,
                               string dezimalTrennzeichen,
                               string exportiereBonText,
                               string schluessel)
        {
            if (!_UebernehmeParameter(keyFili, kasse, datumVon, datumBis, exportDatei, dezimalTrennzeichen, exportiereBonText, schluessel))
            {
                // Parameter errors replace any earlier error object.
                _Fehler = new FehlerObjekt("KajoExportDurchfuehrer: Parameter sind ungültig.", null, 0);
                return false;
            }

            return _FuehreExportDurch();
        }

        public bool Exportiere(ServerParameter serverParameter, ExportKassenJournal parameter)
        {
            if (!_UebernehmeParameter(serverParameter, parameter))
            {
                _Fehler = new FehlerObjekt("KajoExportDurchfuehrer: Parameter sind ungültig.", null, 0);
                return false;
            }

            return _FuehreExportDurch();
        }


        private bool _UebernehmeParameter(ServerParameter serverParameter, ExportKassenJournal parameter)
        {
            // Only a null parameter is rejected. A null serverParameter is allowed and leads to
            // the register path.
            if (parameter == null) return false;

            _ServerParameter = serverParameter;
            _Parameter = parameter;

            _KeyFili = parameter.KeyFili;
            _Kasse = parameter.KassenNr;
            _DatumVon = parameter.DatumVon;
            _DatumBis = parameter.DatumBis;
            _KleinerKeyKast = parameter.KleinsterKeyKast;
            _ExportDatei = parameter.Dateiname;
            _DezimalTrennzeichen = parameter.Dezimaltrennzeichen;
            _ExportiereBonText = parameter.ExportiereBonText;
            _Schluessel = "SCHLUESSEL_PLATZHALTER";

            return true;
        }

        private bool _UebernehmeParameter(string keyFili,
                                          string kasse,
                                          string datumVon,
                                          string datumBis,
                                          string exportDatei,
                                          string dezimalTrennzeichen, 
                                          string exportiereBonText,
                                          string schluessel,
                                          int kleinerKeyKast = 0)
        {
            _ExportDatei = exportDatei;
            _DezimalTrennzeichen = dezimalTrennzeichen;
            // Only the exact string "1" turns bon text on. A null value throws here, outside the
            // try block in _FuehreExportDurch, so the exception reaches the caller.
            _ExportiereBonText = exportiereBonText.Equals("1");
            _Schluessel = schluessel;
            // The string overload never passes kleinerKeyKast, so it stays 0 and the data finder
            // adds no KeyKast filter.
            _KleinerKeyKast = kleinerKeyKast;

            // The && stops at the first failed parse, so the remaining out fields are not
            // reassigned. The result is still false. A kasse value outside 0–255, such as "256",
            // fails the byte parse.
            var alleUmwandlungenOk = int.TryParse(keyFili, out _KeyFili);
            alleUmwandlungenOk = alleUmwandlungenOk && byte.TryParse(kasse, out _Kasse);
            // With a null provider the current culture is used, and AssumeLocal treats date
            // strings without an offset as local time.
            alleUmwandlungenOk = alleUmwandlungenOk && DateTime.TryParse(datumVon, null, DateTimeStyles.AssumeLocal, out _DatumVon);
            alleUmwandlungenOk = alleUmwandlungenOk && DateTime.TryParse(datumBis, null, DateTimeStyles.AssumeLocal, out _DatumBis);

            return alleUmwandlungenOk;
        }

        private bool _FuehreExportDurch()
        {
            try
            {
                _ErmittleDaten();
                // _ErmittleDaten has just replaced _Fehler, so this checks only the errors from
                // the current run.
                return !_Fehler.HatFehler();
            }
            catch(Exception exception)
            {
                // Any exception during data retrieval is turned into a single error carrying only
                // the exception message.
                _Fehler = new FehlerObjekt(exception.Message, null, 0);
                return false;
            }
        }

        private void _ErmittleDaten()
        {
            _Fehler = new FehlerObjekt();

            if (_ServerParameterSindLeer())
            {
                _ErmittleDatenFuerKasse();
                return;
            }
           
            _ErmittleDatenFuerIpos();
        }

        private bool _ServerParameterSindLeer()
        {
            // Compares against a default-constructed ServerParameter through that type's Equals,
            // so an unfilled instance counts as empty.
            return _ServerParameter == null || _ServerParameter.Equals(new ServerParameter());
        }

        private void _ErmittleDatenFuerKasse()
        {
            _Fehler.AddRange(_DatenErmittler.ErmittlerFuer(_KeyFili, _Kasse, _DatumVon, _DatumBis, _ExportDatei, _DezimalTrennzeichen, _ExportiereBonText, _Schluessel, _KleinerKeyKast));
        }

        private void _ErmittleDatenFuerIpos()
        {
            _Fehler.AddRange(_DatenErmittler.ErmittlerFuer(_ServerParameter, _Parameter, _Schluessel));

            if(_Fehler.HatFehler() && _ServerParameter != null)
            {
                // Errors are logged under the user's id only on this path. The register path just
                // returns them.
                SchreibeLogEintrag(LogLevel.Error, _Fehler.ToString(), _ServerParameter.UserId, "Kajo");
            }
        }
    }
}
