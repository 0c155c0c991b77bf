/*
 * Exports payment-type totals from kajz for each entry of a caller-named start table to a single
 * DsFinVkPaymentSchreiber. _ErmittleUndSchreibe fills the table name into the SQL template and
 * runs HoleAlle. _LiesDatenInListeAus adds one object per reader row and stops at the first
 * recorded error. ErzeugeDatenObjektAus maps type, name and amount together with the register
 * keys, adjusts the client id and writes the object. An empty result is not reported as an error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen.Extensions;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Implementationen;

namespace ElvoNex.Kasse.Datenzugriff
{
    public class DsFinVkExportMapperZahlart : DsFinVkDatenMapper<DsFinVkExportZahlart>, IDsFinVkExportMapperZahlart
    {
        private const string _ExportMapperName = "Zahlarten";

        public DsFinVkExportMapperZahlart()
        {
            _InitialisiereExportSchreiber();
        }

        public DsFinVkExportMapperZahlart(IList<IDsFinVkExportSchreiber<DsFinVkExportZahlart>> exportSchreiber)
        {
            _ExportSchreiber = exportSchreiber;
        }

        public DsFinVkExportMapperZahlart(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        protected override void _InitialisiereExportSchreiber()
        {
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportZahlart>>
            {
                new DsFinVkPaymentSchreiber()
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Each kajz row becomes one record with payment type, name and amount. Start rows
            // without kajz entries drop out through the INNER JOIN, and the order is fixed only by
            // the four start-table keys.
            _SqlSelectAlle = @"
SELECT 
Starts.kajs_mandant, 
    Starts.kajs_key_fili, 
    Starts.kajs_kasse, 
    Starts.kajs_kasse_id, 
    Starts.kajs_erstellung, 
    Starts.kajs_key_kast,
    kajz.kajz_zahlart_typ,
    kajz.kajz_zahlart_name,
    kajz.kajz_zahlart_betrag    
FROM dbo.{0} AS Starts 
 INNER JOIN dbo.kajz WITH (NOLOCK)
   ON kajz.kajz_mandant  = Starts.kajs_mandant 
  AND kajz.kajz_key_fili = Starts.kajs_Key_Fili 
  AND kajz.kajz_kasse    = Starts.kajs_kasse     
  AND kajz.kajz_key_kast = Starts.kajs_key_kast
 ORDER BY Starts.kajs_mandant, Starts.kajs_key_fili, Starts.kajs_kasse, Starts.kajs_key_kast";
        }

        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            _DefiniereGenerierteSqlStatements();
            // Must follow the template reset, because string.Format consumes {0} and the formatted
            // text could not take another table name.
            _SqlSelectAlle = string.Format(_SqlSelectAlle, tabellenname);
            HoleAlle(exportParameter.ServerParameter);
        }

        protected override void _LiesDatenInListeAus(IDataReader reader, IList<DsFinVkExportZahlart> ergebnisliste)
        {
            while (reader.Read())
            {
                // The result is added even when null, so a row whose columns failed to read leaves
                // a null entry.
                ergebnisliste.Add(ErzeugeUndAktualisiereDatenObjektAus(reader));

                // Stops after the first row that records an error, leaving the remaining rows
                // unread.
                if (AktuelleFehlermeldungen.HatFehler()) return;
            }
        }

        public override DsFinVkExportZahlart ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkExportZahlart daten = null;

            try
            {
                daten = new DsFinVkExportZahlart
                {
                    Mandant = (byte)_ErmittleWert<int>(datensatz, "kajs_mandant"),
                    Keyfili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                    Kasse = _ErmittleWert<int>(datensatz, "kajs_kasse"),
                    KassenId = _ErmittleWert<string>(datensatz, "kajs_kasse_id"),
                    Erstellungsdatum = _ErmittleWert<DateTime>(datensatz, "kajs_erstellung"),
                    Keykast = _ErmittleWert<int>(datensatz, "kajs_key_kast"),
                    ZahlartTyp = _ErmittleWert<string>(datensatz, "kajz_zahlart_typ"),
                    ZahlartName = _ErmittleWert<string>(datensatz, "kajz_zahlart_name"),
                    ZahlartBetrag = _ErmittleWert<decimal>(datensatz, "kajz_zahlart_betrag"),
                    Status = GlobaleDefinitionen.ElementStatus.Neu,
                };

                // Adjusted before writing so the payment writer sees the final id.
                daten.KassenId = daten.KassenId.PasseClientIdAn();

                _SchreibeZeilen(daten);
            }
            catch (Exception ex)
            {
                // A column read failure returns null; a failure in writing returns the filled
                // object. Either way, the message stops the reading loop.
                AktuelleFehlermeldungen.Add(ex.Message);
            }
            return daten;
        }
    }
}
