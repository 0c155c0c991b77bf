/*
 * Exports payment rows per receipt from kjkz for the DSFinV-K output, limited to the registers
 * listed in the start table whose name fills the query. _ErmittleUndSchreibe resets and formats
 * the query, runs the inherited fetch and reports an empty result as an error. Each row becomes a
 * DsFinVkExportDatapayment with payment type, currency and the amounts in the base and payment
 * currency, and is written at once through _SchreibeZeilen. Reading stops at the first recorded
 * error.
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
    public class DsFinVkExportMapperDatapayment : DsFinVkDatenMapper<DsFinVkExportDatapayment>, IDsFinVkExportMapperDatapayment
    {
        /// <summary>
        /// Appears only in the message added when the query returns no rows.
        /// </summary>
        private const string _ExportMapperName = "Datapayment";

        public DsFinVkExportMapperDatapayment()
        {            
            _InitialisiereExportSchreiber();
        }

        /// <summary>
        /// The given writers replace the default payment writer; _InitialisiereExportSchreiber is
        /// not called.
        /// </summary>
        public DsFinVkExportMapperDatapayment(IList<IDsFinVkExportSchreiber<DsFinVkExportDatapayment>> exportSchreiber)
        {
            _ExportSchreiber = exportSchreiber;
        }

        public DsFinVkExportMapperDatapayment(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {                                
        }

        protected override void _InitialisiereExportSchreiber()
        {
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportDatapayment>>
            {
                new DsFinVkDatapaymentSchreiber(),
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Ordering by kjkz_lfdnr after the register keys keeps the payments of one register in
            // their running-number order.
            _SqlSelectAlle = @"
SELECT 
    Starts.kajs_mandant, 
    Starts.kajs_key_fili, 
    Starts.kajs_kasse, 
    Starts.kajs_key_kast,
    Starts.kajs_kasse_id,
    Starts.kajs_erstellung,
    kjkz_lfdnr,
    kjkz_zahlart_id,
    kjkz_zahlart_typ,
    kjkz_bonnr,
    kjkz_zahlart_name,
    kjkz_waehr,
    kjkz_betrag,
    kjkz_waehr_betrag,
    kjkz_anlagedatum
FROM dbo.{0} AS Starts 
 JOIN dbo.kjkz WITH (NOLOCK)
   ON kjkz.kjkz_mandant  = Starts.kajs_mandant 
  AND kjkz.kjkz_key_fili = Starts.kajs_Key_Fili 
  AND kjkz.kjkz_kasse    = Starts.kajs_kasse     
  AND kjkz.kjkz_key_kast = Starts.kajs_key_kast
 ORDER BY Starts.kajs_mandant, Starts.kajs_key_fili, Starts.kajs_kasse, Starts.kajs_key_kast, kjkz_lfdnr";
        }

        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            _DefiniereGenerierteSqlStatements();
            // The template must be rebuilt first, because _SqlSelectAlle is overwritten here with
            // the formatted text and would otherwise keep an earlier table name.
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

        protected override void _LiesDatenInListeAus(IDataReader reader, IList<DsFinVkExportDatapayment> ergebnisliste)
        {
            while (reader.Read())
            {
                var datenObj = ErzeugeUndAktualisiereDatenObjektAus(reader);
                if (datenObj != null)
                {
                    ergebnisliste.Add(datenObj);
                }
                // Ends reading at the first recorded error, so later payments are neither built
                // nor written.
                if (AktuelleFehlermeldungen.HatFehler())
                    return;
            }
        }

        public override DsFinVkExportDatapayment ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkExportDatapayment dsFinVkExportDatapayment = null;
            try
            {
                dsFinVkExportDatapayment= new DsFinVkExportDatapayment()
                                     {
                                         Mandant = (byte)_ErmittleWert<int>(datensatz, "kajs_mandant"),
                                         Keyfili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                                         Kasse = _ErmittleWert<int>(datensatz, "kajs_kasse"),
                                         Keykast = _ErmittleWert<int>(datensatz, "kajs_key_kast"),
                                         BonNummer = _ErmittleWert<int>(datensatz, "kjkz_lfdnr"),
                                         ZahlartId = _ErmittleWert<byte>(datensatz, "kjkz_zahlart_id"),
                                         ZahlartTyp = _ErmittleWert<string>(datensatz, "kjkz_zahlart_typ"),
                                         BonId = _ErmittleWert<string>(datensatz, "kjkz_bonnr"),
                                         KassenId = _ErmittleWert<string>(datensatz, "kajs_kasse_id"),
                                         Erstellungsdatum = _ErmittleWert<DateTime>(datensatz, "kajs_erstellung"),
                                         ZahlartName = _ErmittleWert<string>(datensatz, "kjkz_zahlart_name"),
                                         Waehrung = _ErmittleWert<string>(datensatz, "kjkz_waehr"),
                                         BetragBasiswaehrung = _ErmittleWert<decimal>(datensatz, "kjkz_betrag"),
                                         BetragZahlwaehrung = _ErmittleWert<decimal>(datensatz, "kjkz_waehr_betrag"),
                                         Anlagedatum = _ErmittleWert<DateTime>(datensatz, "kjkz_anlagedatum"),
                                         Status = ElementStatus.Unveraendert,
                                     };

                // Passe die KassenId so an, dass sie mit den anderen Auswertungen übereinstimmt
                dsFinVkExportDatapayment.KassenId = dsFinVkExportDatapayment.KassenId.PasseClientIdAn();

                // Each payment is written during reading, before it is returned to the list.
                _SchreibeZeilen(dsFinVkExportDatapayment);

            }
            catch (Exception e)
            {
                // The exception is recorded instead of rethrown; the object is null if the failure
                // happened while building it.
                AktuelleFehlermeldungen.Add(e.Message, null);
            }            
            return dsFinVkExportDatapayment;
        }
    }
}
