/*
 * Exports receipt header rows from kjkt for each entry of a caller-named start table, one
 * DsFinVkExportTransactions per row, to a single DsFinVkTransactionsSchreiber.
 * _ErmittleUndSchreibe fills the table name into the SQL template and runs HoleAlle, and it
 * reports an empty result as an error that names Transactions. _LiesDatenInListeAus drives the
 * reader, skips rows that could not be built and stops once AktuelleFehlermeldungen reports
 * errors. ErzeugeDatenObjektAus maps the columns, adjusts the client id and writes the object.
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
    public class DsFinVkExportMapperTransactions : DsFinVkDatenMapper<DsFinVkExportTransactions>, IDsFinVkExportMapperTransactions
    {
        private const string _ExportMapperName = "Transactions";

        public DsFinVkExportMapperTransactions()
        {
            _InitialisiereExportSchreiber();
        }

        public DsFinVkExportMapperTransactions(IList<IDsFinVkExportSchreiber<DsFinVkExportTransactions>> exportSchreiber)
        {
            _ExportSchreiber = exportSchreiber;
        }

        public DsFinVkExportMapperTransactions(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        protected override void _InitialisiereExportSchreiber()
        {
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportTransactions>>
            {
                new DsFinVkTransactionsSchreiber()
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Start and end times fall back to kajo.Datum from the kajo row with the same four
            // keys, the same running number and BonPos 0. Because kajo is LEFT JOINed, a missing
            // kajo row does not drop the receipt; the time then just stays NULL. Rows are ordered
            // by the four start-table keys and kjkt_lfdnr.
            _SqlSelectAlle = @"
SELECT 
    Starts.kajs_mandant, 
    Starts.kajs_key_fili, 
    Starts.kajs_kasse, 
    Starts.kajs_key_kast, 
    Starts.kajs_kasse_id, 
    Starts.kajs_erstellung,
    kjkt_lfdnr,
    kjkt_bonnr,
    kjkt_bon_typ,
    kjkt_bon_name,
    kjkt_terminal_id,
    kjkt_bon_storno,
    ISNULL(kjkt_bon_start, Datum) AS kjkt_bon_start,
    ISNULL(kjkt_bon_ende, Datum) AS kjkt_bon_ende,
    kjkt_pers_id,
    kjkt_pers_name,
    kjkt_umsatz_brutto,
    kjkt_kunde_name,
    kjkt_kunde_key,
    kjkt_kunde_typ,
    kjkt_kunde_strasse,
    kjkt_kunde_plz,
    kjkt_kunde_ort,
    kjkt_kunde_land,
    kjkt_kunde_ustid,
    kjkt_notiz,
    kjkt_anlagedatum
FROM dbo.{0} AS Starts 
JOIN dbo.kjkt WITH (NOLOCK)
  ON kjkt.kjkt_mandant  = Starts.kajs_mandant 
 AND kjkt.kjkt_key_fili = Starts.kajs_Key_Fili 
 AND kjkt.kjkt_kasse    = Starts.kajs_kasse     
 AND kjkt.kjkt_key_kast = Starts.kajs_key_kast
 LEFT JOIN dbo.kajo WITH (NOLOCK)
        ON kajo.Mandant = Starts.kajs_mandant 
       AND kajo.KeyFili = Starts.kajs_Key_Fili 
       AND kajo.Kasse   = Starts.kajs_kasse     
       AND kajo.KeyKast = Starts.kajs_key_kast
	   AND kajo.LfdNr   = kjkt.kjkt_lfdnr
	   AND kajo.BonPos  = 0
 ORDER BY Starts.kajs_mandant, Starts.kajs_key_fili, Starts.kajs_kasse, Starts.kajs_key_kast, kjkt_lfdnr";
        }

        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            _DefiniereGenerierteSqlStatements();
            // Must follow the template reset above, because Format consumes {0}; each call
            // therefore starts again from the raw template.
            _SqlSelectAlle = string.Format(_SqlSelectAlle, tabellenname);
            
            // Zero rows do not throw. They become a Fehler entry whose text names Transactions, so
            // an empty export shows up in the error list.
            if (HoleAlle(exportParameter.ServerParameter).Count == 0)
            {
                AktuelleFehlermeldungen.Add(new GlobaleDefinitionen.Fehler
                                                {
                                                    Fehlermeldung = string.Format("Keine Daten ermittelt für {0}. Bitte überprüfen.", _ExportMapperName)
                                                });
            }
        }

        protected override void _LiesDatenInListeAus(IDataReader reader, IList<DsFinVkExportTransactions> ergebnisliste)
        {
            while (reader.Read())
            {
                // A null result means the row could not be built, so it is not added; any message
                // it recorded still ends the loop below.
                var datenobjekt = ErzeugeUndAktualisiereDatenObjektAus(reader);
                if (datenobjekt != null)
                {
                    ergebnisliste.Add(datenobjekt);
                }

                // Reading stops as soon as an error is recorded. Rows already added stay in the
                // list, and the rest of the reader is left unread.
                if (AktuelleFehlermeldungen.HatFehler()) return;
            }
        }

        public override DsFinVkExportTransactions ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkExportTransactions daten = null;

            try
            {
                daten = new DsFinVkExportTransactions
                {
                    Mandant = (byte)_ErmittleWert<int>(datensatz, "kajs_mandant"),
                    Keyfili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                    Kasse = _ErmittleWert<int>(datensatz, "kajs_kasse"),
                    Keykast = _ErmittleWert<int>(datensatz, "kajs_key_kast"),
                    KassenId = _ErmittleWert<string>(datensatz, "kajs_kasse_id"),
                    Erstellungsdatum = _ErmittleWert<DateTime>(datensatz, "kajs_erstellung"),
                    BonId = _ErmittleWert<string>(datensatz, "kjkt_bonnr"),
                    BonNummer = _ErmittleWert<int>(datensatz, "kjkt_lfdnr"),
                    BonTyp = _ErmittleWert<string>(datensatz, "kjkt_bon_typ"),
                    BonName = _ErmittleWert<string>(datensatz, "kjkt_bon_name"),
                    TerminalId = _ErmittleWert<string>(datensatz, "kjkt_terminal_id"),
                    BonStorno = _ErmittleWert<string>(datensatz, "kjkt_bon_storno"),
                    BonStart = _ErmittleWert<DateTime>(datensatz, "kjkt_bon_start"),
                    BonEnde = _ErmittleWert<DateTime>(datensatz, "kjkt_bon_ende"),
                    BedienerId = _ErmittleWert<int>(datensatz, "kjkt_pers_id"),
                    BedienerName = _ErmittleWert<string>(datensatz, "kjkt_pers_name"),
                    Bruttoumsatz = _ErmittleWert<decimal>(datensatz, "kjkt_umsatz_brutto"),
                    KundeName = _ErmittleWert<string>(datensatz, "kjkt_kunde_name"),
                    KundeId = _ErmittleWert<int>(datensatz, "kjkt_kunde_key"),
                    KundeTyp = _ErmittleWert<string>(datensatz, "kjkt_kunde_typ"),
                    KundeStrasse = _ErmittleWert<string>(datensatz, "kjkt_kunde_strasse"),
                    KundePlz = _ErmittleWert<string>(datensatz, "kjkt_kunde_plz"),
                    KundeOrt = _ErmittleWert<string>(datensatz, "kjkt_kunde_ort"),
                    KundeLand = _ErmittleWert<string>(datensatz, "kjkt_kunde_land"),
                    KundeUstId = _ErmittleWert<string>(datensatz, "kjkt_kunde_ustid"),
                    BonNotiz = _ErmittleWert<string>(datensatz, "kjkt_notiz"),
                    Anlagedatum = _ErmittleWert<DateTime>(datensatz, "kjkt_anlagedatum"),
                    Status = GlobaleDefinitionen.ElementStatus.Neu,
                };

                // Adjusted before writing so the writer sees the final id.
                daten.KassenId = daten.KassenId.PasseClientIdAn();

                _SchreibeZeilen(daten);
            }
            catch (Exception ex)
            {
                // A column read failure leaves daten null, which the loop above skips; a failure
                // in writing returns the filled object.
                AktuelleFehlermeldungen.Add(ex.Message);
            }

            return daten;
        }
    }
}
