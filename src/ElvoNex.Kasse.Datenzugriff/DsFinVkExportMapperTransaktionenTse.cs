/*
 * Exports TSE transaction data by joining a start table, named per call, with kjpt and kjkt. Each
 * result row becomes a DsFinVkExportTransaktionenTse that is handed to the export writers as soon
 * as it is built. _ErmittleUndSchreibe puts the table name into the statement and starts the read
 * through HoleAlle. _LiesDatenInListeAus stops at the first error, and ErzeugeDatenObjektAus turns
 * exceptions from a row into entries in AktuelleFehlermeldungen. The default constructor installs
 * a DsFinVkTransactionsTseSchreiber; the list constructor takes the caller's writers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Implementationen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Datenzugriff
{
    public class DsFinVkExportMapperTransaktionenTse : DsFinVkDatenMapper<DsFinVkExportTransaktionenTse>, IDsFinVkExportMapperTransaktionenTse
    {
        public DsFinVkExportMapperTransaktionenTse()
        {
            _InitialisiereExportSchreiber();
        }

        public DsFinVkExportMapperTransaktionenTse(IList<IDsFinVkExportSchreiber<DsFinVkExportTransaktionenTse>> exportSchreiber)
        {
            _ExportSchreiber = exportSchreiber;
        }

        /// <summary>
        /// Passes the database access to the base class; this constructor installs no export
        /// writers of its own.
        /// </summary>
        public DsFinVkExportMapperTransaktionenTse(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        private const string _ExportMapperName = "Transaktionen TSE";
        protected override void _InitialisiereExportSchreiber()
        {
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportTransaktionenTse>>() 
            {
                new DsFinVkTransactionsTseSchreiber()
            };
        }

        /// <summary>
        /// {0} is filled with the start table name in _ErmittleUndSchreibe. kjpt joins on the four
        /// shared key columns, and kjkt additionally on kjkt_lfdnr = kjpt_lfdnr, so each result row
        /// pairs one kjpt row with the kjkt row of the same lfdnr. WITH (NOLOCK) reads without
        /// shared locks, so uncommitted rows can appear.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"
SELECT 
Starts.kajs_mandant, 
    Starts.kajs_key_fili, 
    Starts.kajs_kasse, 
    Starts.kajs_kasse_id, 
    Starts.kajs_erstellung, 
    Starts.kajs_key_kast,
    kjkt.kjkt_bonnr,
    kjpt.kjpt_lfdnr,
    kjpt.kjpt_tse_id,
    kjpt.kjpt_tse_tanr,
    kjpt.kjpt_tse_start,
    kjpt.kjpt_tse_ende,
    kjpt.kjpt_tse_vorgangsart,
    kjpt.kjpt_tse_sigz,
    kjpt.kjpt_tse_sig,
    kjpt.kjpt_tse_fehler,
    kjpt.kjpt_tse_vorgangsdaten,
    kjpt.kjpt_anlagedatum
FROM dbo.{0} AS Starts 
 INNER JOIN dbo.kjpt WITH (NOLOCK)
   ON kjpt.kjpt_mandant  = Starts.kajs_mandant 
  AND kjpt.kjpt_key_fili = Starts.kajs_key_fili 
  AND kjpt.kjpt_kasse    = Starts.kajs_kasse     
  AND kjpt.kjpt_key_kast = Starts.kajs_key_kast
 INNER JOIN dbo.kjkt WITH (NOLOCK)
   ON kjkt.kjkt_mandant  = Starts.kajs_mandant 
  AND kjkt.kjkt_key_fili = Starts.kajs_key_fili 
  AND kjkt.kjkt_kasse    = Starts.kajs_kasse     
  AND kjkt.kjkt_key_kast = Starts.kajs_key_kast
  AND kjkt.kjkt_lfdnr    = kjpt.kjpt_lfdnr
 ORDER BY Starts.kajs_mandant, Starts.kajs_key_fili, Starts.kajs_kasse, Starts.kajs_key_kast";
        }
        /// <summary>
        /// The statement is rebuilt before formatting because string.Format overwrites the stored
        /// text. Formatting already formatted text on a second call would find no {0} and keep the
        /// first table name. Rows are written during HoleAlle itself, through
        /// ErzeugeDatenObjektAus.
        /// </summary>
        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            _DefiniereGenerierteSqlStatements();
            _SqlSelectAlle = string.Format(_SqlSelectAlle, tabellenname);
            var liste = HoleAlle(exportParameter.ServerParameter);
        }

        /// <summary>
        /// The object for a failing row is added before the check, so the list can end with that
        /// row's object, possibly null. Remaining rows are left unread.
        /// </summary>
        protected override void _LiesDatenInListeAus(IDataReader reader, IList<DsFinVkExportTransaktionenTse> ergebnisliste)
        {
            while (reader.Read())
            {
                ergebnisliste.Add(ErzeugeUndAktualisiereDatenObjektAus(reader));
                if (AktuelleFehlermeldungen.HatFehler())
                    return;
            }
        }

        /// <summary>
        /// Mandant is read as int and cast to byte, so outside a checked context 257 becomes 1.
        /// BonId and BonNr both take kjkt_bonnr. If the initializer throws, ausgabe stays null and
        /// null is returned. If PasseClientIdAn or _SchreibeZeilen throws, the built object is
        /// returned. Either way, the exception message is added to AktuelleFehlermeldungen.
        /// </summary>
        public override DsFinVkExportTransaktionenTse ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkExportTransaktionenTse ausgabe = null;
            try
            {
                ausgabe = new DsFinVkExportTransaktionenTse()
                {
                    Mandant = (byte)_ErmittleWert<int>(datensatz, "kajs_mandant"),
                    Keyfili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                    Kasse = _ErmittleWert<int>(datensatz, "kajs_kasse"),
                    KassenId = _ErmittleWert<string>(datensatz, "kajs_kasse_id"),
                    Erstellungsdatum = _ErmittleWert<DateTime>(datensatz, "kajs_erstellung"),
                    Keykast = _ErmittleWert<int>(datensatz, "kajs_key_kast"),
                    BonId = _ErmittleWert<string>(datensatz, "kjkt_bonnr"),
                    BonNr = _ErmittleWert<string>(datensatz, "kjkt_bonnr"),
                    TseId = _ErmittleWert<int>(datensatz, "kjpt_tse_id"),
                    TseTaNr = _ErmittleWert<int>(datensatz, "kjpt_tse_tanr"),
                    TseStart = _ErmittleWert<DateTime>(datensatz, "kjpt_tse_start"),
                    TseEnde = _ErmittleWert<DateTime>(datensatz, "kjpt_tse_ende"),
                    TseVorgangsart = _ErmittleWert<string>(datensatz, "kjpt_tse_vorgangsart"),
                    TseSigZ = _ErmittleWert<int>(datensatz, "kjpt_tse_sigz"),
                    TseSig = _ErmittleWert<string>(datensatz, "kjpt_tse_sig"),
                    TseVorgangsdaten = _ErmittleWert<string>(datensatz, "kjpt_tse_vorgangsdaten"),
                    TseFehler = _ErmittleWert<string>(datensatz, "kjpt_tse_fehler"),
                    Status = ElementStatus.Unveraendert
                };
                ausgabe.KassenId = ausgabe.KassenId.PasseClientIdAn();
                _SchreibeZeilen(ausgabe);
            }
            catch (Exception ex)
            {
                AktuelleFehlermeldungen.Add(ex.Message);
            }
            return ausgabe;
        }

    }
}
