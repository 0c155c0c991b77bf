/*
 * Streams rows of dbo.kajo into an export file instead of returning them as a list.
 * ErmittleUndSchreibeDaten first resets state and checks the file name, then runs the filtered
 * query. For each record read, ErzeugeDatenObjektAus prepares the file and writes its header once,
 * converts the record with the inner IKajoMapper and appends it as a line. After the query, the
 * check lines and remaining lines are written. Errors from the export writer and from exceptions
 * are collected in AktuelleFehlermeldungen, which is returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KajoExportMapper : DatenMapper<Kajo>, IKajoExportMapper
    {
        private readonly ElvoNex.Kasse.IKajoExportdateiErsteller _KajoExportdateiErsteller;
        private readonly IKajoMapper _KajoMapper;
        /// <summary>
        /// Set by the first record of a run and reset in _Initialisiere, so one instance can run
        /// several exports, each with its own header.
        /// </summary>
        private bool _IstDateikopfGeschrieben;
        private string _Dateiname;

        public KajoExportMapper() : this(new ElvoNex.Kasse.KajoExportdateiErsteller(), new KajoMapper())
        {
        }

        public KajoExportMapper(ElvoNex.Kasse.IKajoExportdateiErsteller kajoExportdateiErsteller, IKajoMapper kajoMapper)
        {
            _KajoExportdateiErsteller = kajoExportdateiErsteller;
            _KajoMapper = kajoMapper;
            // Lets the inner mapper build records with this mapper's Abfragen.
            _KajoMapper.Abfragen = Abfragen;
        }

        public KajoExportMapper(IDbZugriff dbZugriff) : this(dbZugriff, new ElvoNex.Kasse.KajoExportdateiErsteller(), new KajoMapper())
        {
        }

        public KajoExportMapper(IDbZugriff dbZugriff, ElvoNex.Kasse.IKajoExportdateiErsteller kajoExportdateiErsteller, IKajoMapper kajoMapper) : base(dbZugriff)
        {
            _KajoExportdateiErsteller = kajoExportdateiErsteller;
            _KajoMapper = kajoMapper;
            _KajoMapper.Abfragen = Abfragen;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Export lines follow this ORDER BY: Mandant, then Filiale, then Kasse, then Id.
            _SqlSelectAlle = "\r\nSELECT * FROM dbo.kajo \r\n <<PlatzhalterWhere>>\r\n ORDER BY Mandant, Filiale, Kasse, Id";
        }

        /// <summary>
        /// Adds nothing to ergebnisliste itself. It stops at the first record that leaves an error
        /// in AktuelleFehlermeldungen, and later records are not read.
        /// </summary>
        protected override void _LiesDatenInListeAus(IDataReader reader, IList<Kajo> ergebnisliste)
        {
            while (reader.Read())
            {
                ErzeugeUndAktualisiereDatenObjektAus(reader);
                if (AktuelleFehlermeldungen.HatFehler())
                {
                    return;
                }
            }
        }

        public FehlerObjekt ErmittleUndSchreibeDaten(ServerParameter serverParameter,
            IList<Filterkriterium> filter,
            string dateiname,
            string dezimalTrennzeichen,
            bool exportiereBonText,
            string schluessel)
        {
            // Exceptions from _Initialisiere, such as the ArgumentNullException for an empty file
            // name, reach the caller, because only _ErmittelUndSchreibeDaten catches exceptions.
            _Initialisiere(serverParameter, dateiname, dezimalTrennzeichen, exportiereBonText, schluessel);
            _ErmittelUndSchreibeDaten(filter);
            return AktuelleFehlermeldungen;
        }

        private void _BereiteFuerDenExportVorUndSchreibeDateikopf()
        {
            // Only the first record of a run prepares the file, so when the query returns no rows
            // this step never runs.
            if (_IstDateikopfGeschrieben)
            {
                return;
            }

            _KajoExportdateiErsteller.BereiteCsvExportVor(_Dateiname);
            _KajoExportdateiErsteller.SchreibeDateikopf();
            _IstDateikopfGeschrieben = true;
        }

        private void _Initialisiere(
            ServerParameter serverParameter,
            string dateiname,
            string dezimalTrennzeichen,
            bool exportiereBonText,
            string schluessel
            )
        {
            _PruefeServerParameter(serverParameter);
            _PruefeDateiname(dateiname);
            AktuelleFehlermeldungen = new FehlerObjekt(); // diese Klasse kann wiederverwendet werden --> initialisieren
            _IstDateikopfGeschrieben = false;
            _KajoExportdateiErsteller.Initialisiere(dezimalTrennzeichen, exportiereBonText, schluessel);
        }

        /// <summary>
        /// Stores the parameters without checking them.
        /// </summary>
        protected override void _PruefeServerParameter(ServerParameter serverParameter)
        {
            _ServerParameter = serverParameter;
        }

        private void _PruefeDateiname(string dateiname)
        {
            if (String.IsNullOrEmpty(dateiname))
            {
                throw new ArgumentNullException("dateiname");
            }
            _Dateiname = dateiname;
        }

        private void _ErmittelUndSchreibeDaten(IList<Filterkriterium> filter)
        {
            try
            {
                _HoleAlleFuerFilter(_ServerParameter, filter, _SqlSelectAlle);
                // After a failed read, no check lines or remaining lines are written.
                if (AktuelleFehlermeldungen.HatFehler())
                {
                    return;
                }
                _KajoExportdateiErsteller.SchreibePruefUndVorhandeneRestzeilen();
                if (_KajoExportdateiErsteller.Fehler.HatFehler())
                {
                    AktuelleFehlermeldungen.AddRange(_KajoExportdateiErsteller.Fehler);
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the query or from the writer, becomes an error entry
                // carrying its message instead of propagating.
                AktuelleFehlermeldungen.AddRange(new FehlerObjekt(ex.Message, null));
            }
        }

        public override Kajo ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Kajo kajo = null;
            try
            {
                _BereiteFuerDenExportVorUndSchreibeDateikopf();
                if (AktuelleFehlermeldungen.HatFehler())
                {
                    return null;
                }
                // Reassigned for every record, so the inner mapper uses whatever Abfragen this
                // instance holds at that moment.
                _KajoMapper.Abfragen = Abfragen;
                kajo = _KajoMapper.ErzeugeDatenObjektAus(datensatz);
                _KajoExportdateiErsteller.FuegeZeilenAn(kajo);
            }
            catch (Exception ex)
            {
                // The returned value is null if the failure happened before mapping, but it is the
                // mapped object if FuegeZeilenAn threw.
                AktuelleFehlermeldungen.Add(ex.Message, null);
            }
            return kajo;
        }

    }
}
