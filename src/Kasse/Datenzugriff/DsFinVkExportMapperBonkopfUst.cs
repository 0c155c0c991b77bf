/*
 * Exports the VAT breakdown per receipt for the DSFinV-K output. The query combines the tax rows
 * from kjkm with zero-amount rows for lend, reservation and return-without-replacement positions
 * from kajo, both limited to the registers listed in the start table. _ErmittleUndSchreibe resets
 * the query template, fills in the table name and runs the inherited fetch. Each row becomes a
 * DsFinVkExportBonkopfUst and is written right away. Reading stops at the first recorded error,
 * and an empty result adds a message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Implementationen;
using GlobaleDefinitionen;
using ElvoNex.Resourcen;
using ElvoNex.Tools.Extensions;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.Haendel;

namespace ElvoNex.Kasse.Datenzugriff
{
    public class DsFinVkExportMapperBonkopfUst : DsFinVkDatenMapper<DsFinVkExportBonkopfUst>, IDsFinVkExportMapperBonkopfUst
    {
        /// <summary>
        /// Appears only in the message added when the query returns no rows.
        /// </summary>
        private const string _ExportMapperName = "Bonkopf Umsatzsteuer";

        public DsFinVkExportMapperBonkopfUst()
        {            
            _InitialisiereExportSchreiber();
        }

        /// <summary>
        /// The given writers replace the default one; _InitialisiereExportSchreiber is not called.
        /// </summary>
        public DsFinVkExportMapperBonkopfUst(IList<IDsFinVkExportSchreiber<DsFinVkExportBonkopfUst>> exportSchreiber)
        {
            _ExportSchreiber = exportSchreiber;
        }

        public DsFinVkExportMapperBonkopfUst(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {                                
        }


        protected override void _InitialisiereExportSchreiber()
        {
            // A single writer receives every VAT row of this mapper by default.
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportBonkopfUst>>
            {
                new DsFinVkTransactionsVatSchreiber(),
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The second SELECT adds a row with all amounts 0.00 for each special position, so
            // these receipts still carry a tax key. Because UNION removes duplicate rows,
            // identical rows from either part appear only once.
            _SqlSelectAlle = @"
SELECT kajs_mandant, kajs_key_fili, kajs_kasse, kajs_kasse_id, kajs_erstellung, kajs_key_kast, 
kjkm_ust_id, kjkm_bonnr, kjkm_betrag_brutto, kjkm_betrag_netto,kjkm_betrag_ust
FROM dbo.{0} AS Starts WITH (NOLOCK)
INNER JOIN dbo.kjkm WITH (NOLOCK)
   ON kjkm.kjkm_mandant  = Starts.kajs_mandant 
  AND kjkm.kjkm_key_fili = Starts.kajs_Key_Fili 
  AND kjkm.kjkm_kasse    = Starts.kajs_kasse     
  AND kjkm.kjkm_key_kast = Starts.kajs_key_kast
UNION
SELECT kajs_mandant, kajs_key_fili, kajs_kasse, kajs_kasse_id, kajs_erstellung, kajs_key_kast, 
kajo.UstId AS kjkm_ust_id, kajo.BonNr AS kjkm_bonnr, 0.00 AS kjkm_betrag_brutto, 0.00 AS kjkm_betrag_netto, 0.00 AS kjkm_betrag_ust
FROM dbo.{0} AS Starts WITH (NOLOCK)
JOIN dbo.kajo WITH (NOLOCK) ON Mandant = Starts.kajs_mandant AND KeyFili = Starts.kajs_key_fili AND Kasse = Starts.kajs_kasse AND KeyKast = Starts.kajs_key_kast
WHERE kajo.PosArt IN ('Leihgabe plus', 'Leihgabe minus', 'Reservierung', 'Retoure ohne Ersatz')
 ORDER BY Starts.kajs_mandant, Starts.kajs_key_fili, Starts.kajs_kasse, Starts.kajs_key_kast, kjkm.kjkm_bonnr";
        }

        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            // The template is rebuilt first because the next line overwrites _SqlSelectAlle with
            // the formatted query; without the reset, a second run would keep the first table
            // name, since the formatted text has no {0} left.
            _DefiniereGenerierteSqlStatements();
            _SqlSelectAlle = string.Format(_SqlSelectAlle, tabellenname);
            var result = HoleAlle(exportParameter.ServerParameter);            

            // No rows does not throw; it only adds an error entry.
            if (result.Count == 0)
            {
                AktuelleFehlermeldungen.Add(new Fehler
                {
                    Fehlermeldung = $"Keine Daten ermittelt für {_ExportMapperName}. Bitte überprüfen."
                });
            }            
        }

        protected override void _LiesDatenInListeAus(IDataReader reader, IList<DsFinVkExportBonkopfUst> ergebnisliste)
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

        public override DsFinVkExportBonkopfUst ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkExportBonkopfUst dsFinVkExportBonkopfUst = null;
            try
            {
                dsFinVkExportBonkopfUst= new DsFinVkExportBonkopfUst()
                                     {
                                         Mandant = (byte)_ErmittleWert<int>(datensatz, "kajs_mandant"),
                                         Keyfili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                                         Kasse = (byte)_ErmittleWert<int>(datensatz, "kajs_kasse"),
                                         KassenId = _ErmittleWert<string>(datensatz,"kajs_kasse_id"),                                         
                                         Keykast = _ErmittleWert<int>(datensatz,"kajs_key_kast"),
                                         Erstellungsdatum = _ErmittleWert<DateTime>(datensatz,"kajs_erstellung"),
                                         BonNr = _ErmittleWert<string>(datensatz, "kjkm_bonnr"),
                                         UstId = _ErmittleWert<short>(datensatz, "kjkm_ust_id"),
                                         BetragBrutto = _ErmittleWert<decimal>(datensatz, "kjkm_betrag_brutto"),
                                         BetragNetto = _ErmittleWert<decimal>(datensatz, "kjkm_betrag_netto"),
                                         BetragUst = _ErmittleWert<decimal>(datensatz, "kjkm_betrag_ust"),                                        
                                         Status = ElementStatus.Unveraendert,
                                     };

                // Passe die KassenId so an, dass sie mit den anderen Auswertungen übereinstimmt
                dsFinVkExportBonkopfUst.KassenId = dsFinVkExportBonkopfUst.KassenId.PasseClientIdAn();
                // Writing happens per row inside the read, before the object is returned.
                _SchreibeZeilen(dsFinVkExportBonkopfUst);

            }
            catch (Exception e)
            {
                // The exception is recorded instead of rethrown; the object is null if the failure
                // was inside the initializer.
                AktuelleFehlermeldungen.Add(e.Message, null);
            }            
            return dsFinVkExportBonkopfUst;
        }
    }
}
