/*
 * Reads the cash journal records for an export and has the export mapper write them to the target
 * file. Both ErmittlerFuer overloads first store their parameters in fields. They then open the
 * register database connection, build filter criteria from the stored fields, and let the mapper
 * query and write the data. Finally they reset the connection. Each call returns a new
 * FehlerObjekt that holds only that call's mapper errors.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public class KajoExportdatenErmittler : KasseOdbcVerbindungBasis, IKajoExportdatenErmittler
    {
        private readonly IKajoExportMapper _KajoExportMapper;

        private IList<Filterkriterium> _Filterkriterien;
        private int _KeyFili;
        private byte _Kasse;
        private DateTime _DatumVon;
        private DateTime _DatumBis;
        private string _Dateiname;
        private string _DezimalTrennzeichen;
        private bool _ExportiereBonText;
        private string _Schluessel;
        private int _KleinerKeyKast;
        private FehlerObjekt _Fehler;

        public KajoExportdatenErmittler()
            : this(new KajoExportMapper())
        { }

        public KajoExportdatenErmittler(IKajoExportMapper kajoExportMapper)
        {
            _KajoExportMapper = kajoExportMapper;
        }

        /// <summary>
        /// Gives the mapper the database access of the base class. A null mapper is skipped here.
        /// </summary>
        protected override void _InitialisiereImplementation()
        {
            if (_KajoExportMapper == null) return;

            _KajoExportMapper.InitialisiereMapper(_DbZugriff);
        }

        public FehlerObjekt ErmittlerFuer(int keyFili,
                                          byte kasse,
                                          DateTime datumVon,
                                          DateTime datumBis,
                                          string dateiname,
                                          string dezimalTrennzeichen,
                                          bool exportiereBonText,
                                          string schluessel,
                                          int kleinerKeyKast)
        {
            _UebernehmeParameter(keyFili, kasse, datumVon, datumBis, dateiname, dezimalTrennzeichen, exportiereBonText, schluessel, kleinerKeyKast);
            _ErmittleDaten();
            return _Fehler;
        }
        public FehlerObjekt ErmittlerFuer(ServerParameter serverParameter, ExportKassenJournal parameter, string schluessel)
        {
            _UebernehmeParameter(serverParameter, parameter, schluessel);
            _ErmittleDaten();
            return _Fehler;
        }

        private void _UebernehmeParameter(ServerParameter serverParameter, ExportKassenJournal parameter, string schluessel)
        {
            // A null parameter throws here. KajoExportDurchfuehrer rejects null before calling
            // this.
            _ServerParameter = serverParameter;
            _KeyFili = parameter.KeyFili;
            _Kasse = parameter.KassenNr;
            _DatumVon = parameter.DatumVon;
            _DatumBis = parameter.DatumBis;
            _Dateiname = parameter.Dateiname;
            _DezimalTrennzeichen = parameter.Dezimaltrennzeichen;
            _ExportiereBonText = parameter.ExportiereBonText;
            _KleinerKeyKast = parameter.KleinsterKeyKast;
            _Schluessel = schluessel;
        }

        private void _UebernehmeParameter(int keyFili,
                                          byte kasse,
                                          DateTime datumVon,
                                          DateTime datumBis,
                                          string dateiname,
                                          string dezimalTrennzeichen,
                                          bool exportiereBonText,
                                          string schluessel,
                                          int kleinerKeyKast = 0)
        {
            _KeyFili = keyFili;
            _Kasse = kasse;
            _DatumVon = datumVon;
            _DatumBis = datumBis;
            _Dateiname = dateiname;
            _DezimalTrennzeichen = dezimalTrennzeichen;
            _ExportiereBonText = exportiereBonText;
            _Schluessel = schluessel;
            _KleinerKeyKast = kleinerKeyKast;
        }

        /// <summary>
        /// The register connection must be set before the filters and the read, and reset
        /// afterwards.
        /// </summary>
        private void _ErmittleDaten()
        {
            _Fehler = new FehlerObjekt();
            _SetzeDbVerbindungFuerKasse();
            _ErstelleFilterkriterienFuer();
            _Fehler.AddRange(_LiesDaten());
            _SetzeDbVerbindungZurueck();
        }

        private void _ErstelleFilterkriterienFuer()
        {
            _Filterkriterien = new List<Filterkriterium>();

            // A KeyFili of 0 or less adds no filter, so records of all branches are read.
            if (_KeyFili > 0)
            {
                _Filterkriterien.Add
                    (new Filterkriterium
                    {
                        Filtertyp = Filtertyp.Keiner,
                        Operator = Operator.Gleich,
                        Tabellenfeld = "KeyFili",
                        Wert = _KeyFili,
                    });
            }

            // A register number of 0 adds no filter, so all registers of the selected branch (or
            // of all branches) are read.
            if (_Kasse > 0)
            {
                _Filterkriterien.Add
                    (new Filterkriterium
                    {
                        Filtertyp = Filtertyp.Keiner,
                        Operator = Operator.Gleich,
                        Tabellenfeld = "Kasse",
                        Wert = _Kasse,
                    });
            }

            // Both date criteria are inclusive, so records dated exactly DatumVon or DatumBis are
            // included.
            _Filterkriterien.Add
                   (new Filterkriterium
                   {
                       Filtertyp = Filtertyp.Keiner,
                       Operator = Operator.GroesserGleich,
                       Tabellenfeld = "Datum",
                       Wert = _DatumVon,
                   });
            _Filterkriterien.Add
                   (new Filterkriterium
                   {
                       Filtertyp = Filtertyp.Keiner,
                       Operator = Operator.KleinerGleich,
                       Tabellenfeld = "Datum",
                       Wert = _DatumBis,
                   });

            // A positive value keeps only records with a smaller KeyKast. For example, 1000 keeps
            // KeyKast 999 and below. A value of 0 turns this filter off.
            if (_KleinerKeyKast > 0)
            {
                _Filterkriterien.Add
                    (new Filterkriterium
                    {
                        Filtertyp = Filtertyp.Keiner,
                        Operator = Operator.KleinerAls,
                        Tabellenfeld = "KeyKast",
                        Wert = _KleinerKeyKast,
                    });
            }
        }

        private FehlerObjekt _LiesDaten()
        {
            // On the register path _ServerParameter can be null, so the mapper gets a default
            // instance instead.
            return _KajoExportMapper.ErmittleUndSchreibeDaten(_ServerParameter ?? new ServerParameter(), _Filterkriterien, _Dateiname, _DezimalTrennzeichen, _ExportiereBonText, _Schluessel);
        }
    }
}
