/*
 * Exports business-case totals for the DSFinV-K output from kajg, limited to the registers listed
 * in the start table passed as the table name. _ErmittleUndSchreibe resets and formats the query
 * and runs the inherited fetch. Each row becomes a DsFinVkExportBusinesscases that carries keys,
 * VAT key, gross, net and tax amounts, and is written at once through _SchreibeZeilen. Reading
 * stops at the first recorded error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Implementationen;
using ElvoNex.Kasse.Schluessel;
using GlobaleDefinitionen;
using ElvoNex.Resourcen;
using ElvoNex.Tools.Extensions;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.Haendel;

namespace ElvoNex.Kasse.Datenzugriff
{
    public class DsFinVkExportMapperBusinesscases : DsFinVkDatenMapper<DsFinVkExportBusinesscases>, IDsFinVkExportMapperBusinesscases
    {
        private const string _ExportMapperName = "Geschäftsvorfälle";

        /// <summary>
        /// Installs the default business-case writer; the writer-list constructor uses the given
        /// list instead and skips this call.
        /// </summary>
        public DsFinVkExportMapperBusinesscases()
        {            
            _InitialisiereExportSchreiber();
        }

        public DsFinVkExportMapperBusinesscases(IList<IDsFinVkExportSchreiber<DsFinVkExportBusinesscases>> exportSchreiber)
        {
            _ExportSchreiber = exportSchreiber;
        }

        public DsFinVkExportMapperBusinesscases(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {                                
        }

        protected override void _InitialisiereExportSchreiber()
        {
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportBusinesscases>>
            {
                new DsFinVkBusinesscasesSchreiber(),
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Unlike the kajg join, the start table is read without NOLOCK; rows come ordered by
            // client, branch, register and the KeyKast key.
            _SqlSelectAlle = @"
SELECT 
    Starts.kajs_mandant, 
    Starts.kajs_key_fili, 
    Starts.kajs_kasse, 
    Starts.kajs_key_kast, 
    Starts.kajs_kasse_id, 
    Starts.kajs_erstellung, 
    kajg.kajg_bus_typ,
    kajg.kajg_bus_name,
    kajg.kajg_agentur_id,
    kajg.kajg_ust_schluessel,
    kajg.kajg_ums_brutto,
    kajg.kajg_ums_netto,
    kajg.kajg_ust,
    kajg.kajg_anlagedatum    
FROM dbo.{0} AS Starts 
 JOIN dbo.kajg WITH (NOLOCK)
   ON kajg.kajg_mandant  = Starts.kajs_mandant 
  AND kajg.kajg_key_fili = Starts.kajs_Key_Fili 
  AND kajg.kajg_kasse    = Starts.kajs_kasse     
  AND kajg.kajg_key_kast = Starts.kajs_key_kast
 ORDER BY Starts.kajs_mandant, Starts.kajs_key_fili, Starts.kajs_kasse, Starts.kajs_key_kast";
        }

        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            // Rebuilds the template before formatting, because the formatted query overwrites
            // _SqlSelectAlle and would otherwise keep an earlier table name.
            _DefiniereGenerierteSqlStatements();
            _SqlSelectAlle = string.Format(_SqlSelectAlle, tabellenname);
            // The fetched list is not inspected, so in this mapper an empty result adds no error
            // message.
            var list = HoleAlle(exportParameter.ServerParameter);            
        }

        protected override void _LiesDatenInListeAus(IDataReader reader, IList<DsFinVkExportBusinesscases> ergebnisliste)
        {
            while (reader.Read())
            {
                var datenObj = ErzeugeUndAktualisiereDatenObjektAus(reader);
                if (datenObj != null)
                {
                    ergebnisliste.Add(datenObj);
                }
                // Ends reading at the first recorded error, so later rows are neither built nor
                // written.
                if (AktuelleFehlermeldungen.HatFehler())
                    return;
            }
        }

        public override DsFinVkExportBusinesscases ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkExportBusinesscases dsFinVkExportBusinesscases = null;
            try
            {
                dsFinVkExportBusinesscases = new DsFinVkExportBusinesscases()
                                     {
                                         Mandant = (byte)_ErmittleWert<int>(datensatz, "kajs_mandant"),
                                         Keyfili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                                         Kasse = _ErmittleWert<int>(datensatz, "kajs_kasse"),                                         
                                         Keykast = _ErmittleWert<int>(datensatz,"kajs_key_kast"),
                                         KassenId = _ErmittleWert<string>(datensatz, "kajs_kasse_id"),
                                         Erstellungsdatum = _ErmittleWert<DateTime>(datensatz, "kajs_erstellung"),
                                         GeschaeftsvorfallArtTyp = _ErmittleWert<string>(datensatz, "kajg_bus_typ"),
                                         GeschaeftsvorfallArtName = _ErmittleWert<string>(datensatz, "kajg_bus_name"),
                                         AgenturId = _ErmittleWert<int>(datensatz, "kajg_agentur_id"),
                                         UstId = (byte)_ErmittleWert<int>(datensatz, "kajg_ust_schluessel"),
                                         Bruttoumsatz = _ErmittleWert<decimal>(datensatz, "kajg_ums_brutto"),
                                         Nettoumsatz = _ErmittleWert<decimal>(datensatz, "kajg_ums_netto"),
                                         Umsatzsteuer = _ErmittleWert<decimal>(datensatz, "kajg_ust"),
                                         Anlagedatum = _ErmittleWert<DateTime>(datensatz, "kajg_anlagedatum"),                                         
                                         Status = ElementStatus.Unveraendert,
                                     };

                // Passe die KassenId so an, dass sie mit den anderen Auswertungen übereinstimmt
                dsFinVkExportBusinesscases.KassenId = dsFinVkExportBusinesscases.KassenId.PasseClientIdAn();

                // Each business case is written during reading, before it is added to the result
                // list.
                _SchreibeZeilen(dsFinVkExportBusinesscases);

            }
            catch (Exception e)
            {
                // The message is recorded instead of rethrown, and the object is null if building
                // it failed.
                AktuelleFehlermeldungen.Add(e.Message, null);
            }            
            return dsFinVkExportBusinesscases;
        }
    }
}
