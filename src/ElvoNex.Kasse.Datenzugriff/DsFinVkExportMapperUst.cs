/*
 * Exports the kajm key, rate and description entries that belong to each row of a start table
 * named per call. Each row becomes a DsFinVkExportUst that is written through the export writers
 * as soon as it is built. The default constructor installs a DsFinVkVatSchreiber; the list
 * constructor takes the caller's writers. Reading stops at the first error, and an empty result
 * adds an error naming this mapper.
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
    public class DsFinVkExportMapperUst : DsFinVkDatenMapper<DsFinVkExportUst>, IDsFinVkExportMapperUst
    {
        public DsFinVkExportMapperUst()
        {
            _InitialisiereExportSchreiber();
        }

        public DsFinVkExportMapperUst(IList<IDsFinVkExportSchreiber<DsFinVkExportUst>> exportSchreiber)
        {
            _ExportSchreiber = exportSchreiber;
        }

        /// <summary>
        /// Passes the database access to the base class; this constructor installs no export
        /// writers of its own.
        /// </summary>
        public DsFinVkExportMapperUst(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        private const string _ExportMapperName = "Umsatzsteuer";
        protected override void _InitialisiereExportSchreiber()
        {
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportUst>>()
            {
                new DsFinVkVatSchreiber()
            };
        }

        /// <summary>
        /// {0} takes the start table name. kajm is joined on mandant, key_fili, kasse and key_kast,
        /// so a start row without kajm entries produces no result row.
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
    kajm.kajm_schluessel,
    kajm.kajm_satz,
    kajm.kajm_beschr    
FROM dbo.{0} AS Starts 
 INNER JOIN dbo.kajm WITH (NOLOCK)
   ON kajm.kajm_mandant  = Starts.kajs_mandant 
  AND kajm.kajm_key_fili = Starts.kajs_Key_Fili 
  AND kajm.kajm_kasse    = Starts.kajs_kasse     
  AND kajm.kajm_key_kast = Starts.kajs_key_kast
 ORDER BY Starts.kajs_mandant, Starts.kajs_key_fili, Starts.kajs_kasse, Starts.kajs_key_kast";
        }

        /// <summary>
        /// The statement is rebuilt before formatting so {0} is present on every call. An empty
        /// list, for example when no start row has kajm entries, adds a Fehler containing
        /// _ExportMapperName.
        /// </summary>
        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            _DefiniereGenerierteSqlStatements();
            _SqlSelectAlle = string.Format(_SqlSelectAlle, tabellenname);
            var liste = HoleAlle(exportParameter.ServerParameter);
            if (liste.Count == 0)
            {
                AktuelleFehlermeldungen.Add(new Fehler
                {
                    Fehlermeldung = string.Format($"Keine Daten ermittelt für {_ExportMapperName}. Bitte überprüfen.")
                });
            }
        }

        /// <summary>
        /// Stops after the first row whose processing adds an error; that row's object, possibly
        /// null, is already in the list.
        /// </summary>
        protected override void _LiesDatenInListeAus(IDataReader reader, IList<DsFinVkExportUst> ergebnisliste)
        {
            while (reader.Read())
            {
                ergebnisliste.Add(ErzeugeUndAktualisiereDatenObjektAus(reader));
                if (AktuelleFehlermeldungen.HatFehler())
                    return;
            }
        }

        /// <summary>
        /// Mandant is cast from int to byte, so outside a checked context 257 becomes 1. A failure
        /// in the initializer returns null, and a failure in PasseClientIdAn or _SchreibeZeilen
        /// returns the built object. Both add the exception message.
        /// </summary>
        public override DsFinVkExportUst ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkExportUst ausgabe = null;
            try
            {
                ausgabe = new DsFinVkExportUst()
                {
                    Mandant = (byte) _ErmittleWert<int>(datensatz, "kajs_mandant"),
                    Keyfili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                    Kasse = _ErmittleWert<int>(datensatz, "kajs_kasse"),
                    KassenId = _ErmittleWert<string>(datensatz, "kajs_kasse_id"),
                    Erstellungsdatum = _ErmittleWert<DateTime>(datensatz, "kajs_erstellung"),
                    Keykast = _ErmittleWert<int>(datensatz, "kajs_key_kast"),
                    UstSchluessel = _ErmittleWert<int>(datensatz, "kajm_schluessel"),
                    UstSatz = _ErmittleWert<decimal>(datensatz, "kajm_satz"),
                    UstBeschr = _ErmittleWert<string>(datensatz, "kajm_beschr"),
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
