/*
 * Exports per-currency amounts from kajw for each entry of a caller-named start table to a single
 * DsFinVkCashPerCurrencySchreiber. _ErmittleUndSchreibe fills the table name into the template and
 * runs HoleAlle. _LiesDatenInListeAus adds one object per row and stops at the first recorded
 * error. ErzeugeDatenObjektAus maps the columns, adjusts the client id and writes the object.
 * Unlike the transaction export, an empty result is not reported.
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
    public class DsFinVkExportMapperWaehrungen : DsFinVkDatenMapper<DsFinVkExportWaehrungen>, IDsFinVkExportMapperWaehrungen
    {
        private const string _ExportMapperName = "Währungen";

        public DsFinVkExportMapperWaehrungen()
        {
            _InitialisiereExportSchreiber();
        }

        public DsFinVkExportMapperWaehrungen(IList<IDsFinVkExportSchreiber<DsFinVkExportWaehrungen>> exportSchreiber)
        {
            _ExportSchreiber = exportSchreiber;
        }

        public DsFinVkExportMapperWaehrungen(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        protected override void _InitialisiereExportSchreiber()
        {
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportWaehrungen>>
            {
                new DsFinVkCashPerCurrencySchreiber()

            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // With the INNER JOIN, start rows that have no kajw amounts produce no output. Each
            // kajw row yields one record, ordered only by the four start-table keys, so the query
            // leaves the order of currencies within one register open.
            _SqlSelectAlle = @"
SELECT 
Starts.kajs_mandant, 
    Starts.kajs_key_fili, 
    Starts.kajs_kasse, 
    Starts.kajs_kasse_id, 
    Starts.kajs_erstellung, 
    Starts.kajs_key_kast,
    kajw.kajw_waehr,
    kajw.kajw_betrag
FROM dbo.{0} AS Starts 
 INNER JOIN dbo.kajw WITH (NOLOCK)
   ON kajw.kajw_mandant  = Starts.kajs_mandant 
  AND kajw.kajw_key_fili = Starts.kajs_Key_Fili 
  AND kajw.kajw_kasse    = Starts.kajs_kasse     
  AND kajw.kajw_key_kast = Starts.kajs_key_kast
 ORDER BY Starts.kajs_mandant, Starts.kajs_key_fili, Starts.kajs_kasse, Starts.kajs_key_kast";
        }

        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            _DefiniereGenerierteSqlStatements();
            // Formatting right after the reset ties each run to the table name passed in; a second
            // Format on finished text would find no {0}.
            _SqlSelectAlle = string.Format(_SqlSelectAlle, tabellenname);
            HoleAlle(exportParameter.ServerParameter);
        }

        protected override void _LiesDatenInListeAus(IDataReader reader, IList<DsFinVkExportWaehrungen> ergebnisliste)
        {
            while (reader.Read())
            {
                // The result is added even when it is null, so a row whose columns could not be
                // read leaves a null entry in the list.
                ergebnisliste.Add(ErzeugeUndAktualisiereDatenObjektAus(reader));

                // Reading ends once an error is recorded, and later rows are not read.
                if (AktuelleFehlermeldungen.HatFehler()) return;
            }
        }

        public override DsFinVkExportWaehrungen ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkExportWaehrungen daten = null;

            try
            {
                daten = new DsFinVkExportWaehrungen
                {
                    Mandant = (byte)_ErmittleWert<int>(datensatz, "kajs_mandant"),
                    Keyfili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                    Kasse = _ErmittleWert<int>(datensatz, "kajs_kasse"),
                    KassenId = _ErmittleWert<string>(datensatz, "kajs_kasse_id"),
                    Erstellungsdatum = _ErmittleWert<DateTime>(datensatz, "kajs_erstellung"),
                    Keykast = _ErmittleWert<int>(datensatz, "kajs_key_kast"),
                    ZahlArtWaeh = _ErmittleWert<string>(datensatz, "kajw_waehr"),
                    ZahlartBetragWaeh = _ErmittleWert<decimal>(datensatz, "kajw_betrag"),
                    Status = GlobaleDefinitionen.ElementStatus.Neu,
                };

                // Adjusted before writing so the writer gets the final id.
                daten.KassenId = daten.KassenId.PasseClientIdAn();

                _SchreibeZeilen(daten);
            }
            catch (Exception ex)
            {
                // The message goes into the error list, which the reading loop checks after every
                // row.
                AktuelleFehlermeldungen.Add(ex.Message);
            }
            return daten;
        }
    }
}
