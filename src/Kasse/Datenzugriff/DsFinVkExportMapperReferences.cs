/*
 * Exports reference rows from kjrf for each entry of a start table whose name the caller supplies,
 * sending them to a single DsFinVkReferencesSchreiber. _ErmittleUndSchreibe reloads the SQL
 * template, fills in the table name and runs it through HoleAlle. ErzeugeDatenObjektAus turns one
 * record into a DsFinVkReferences object, adjusts its client id, rewrites the reference date into
 * a fixed text form and then writes it. Errors while building a row go into
 * AktuelleFehlermeldungen rather than being thrown.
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
    public class DsFinVkExportMapperReferences : DsFinVkDatenMapper<DsFinVkReferences>, IDsFinVkExportMapperReferences
    {
        private const string _ExportMapperName = "references";

        public DsFinVkExportMapperReferences()
        {
            _InitialisiereExportSchreiber();
        }

        public DsFinVkExportMapperReferences(IList<IDsFinVkExportSchreiber<DsFinVkReferences>> exportSchreiber)
        {
            _ExportSchreiber = exportSchreiber;
        }

        public DsFinVkExportMapperReferences(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        protected override void _InitialisiereExportSchreiber()
        {
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkReferences>>
            {
                new DsFinVkReferencesSchreiber()
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The {0} placeholder receives the start table name, and its rows are matched to kjrf
            // on kajs_mandant, kajs_key_fili, kajs_kasse and kajs_key_kast. Only references with a
            // non-empty kjrf_ref_bon_id are kept. The pairing of type ExterneSonstige with name
            // Leihgabe is left out. Rows are sorted by those four keys, then by receipt number and
            // position.
            _SqlSelectAlle = @"
SELECT 
    Starts.kajs_mandant, 
    Starts.kajs_key_fili, 
    Starts.kajs_kasse, 
    Starts.kajs_key_kast,  
    Starts.kajs_kasse_id,
    Starts.kajs_erstellung,
    kjrf_bonnr, 
    kjrf_bonpos,
    kjrf_lfdnr,
	kjrf_ref_typ,
	kjrf_ref_name,
	kjrf_ref_datum,
	kjrf_ref_z_kasse_id,
	kjrf_ref_z_nr,
	kjrf_ref_bon_id,
    kjrf_anlagedatum
FROM dbo.{0} AS Starts 
 JOIN dbo.kjrf WITH (NOLOCK)
   ON kjrf_mandant  = Starts.kajs_mandant 
  AND kjrf_key_fili = Starts.kajs_Key_Fili 
  AND kjrf_kasse    = Starts.kajs_kasse     
  AND kjrf_key_kast = Starts.kajs_key_kast
  AND ISNULL(kjrf_ref_bon_id, '') > ''
  AND NOT (kjrf_ref_typ = 'ExterneSonstige' AND kjrf_ref_name = 'Leihgabe')
 ORDER BY Starts.kajs_mandant, Starts.kajs_key_fili, Starts.kajs_kasse, Starts.kajs_key_kast, kjrf_bonnr, kjrf_bonpos";
        }

        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            // The template is reloaded before formatting because string.Format replaces {0}.
            // Formatting text that was already formatted would find no placeholder and keep the
            // previous table name.
            _DefiniereGenerierteSqlStatements();
            _SqlSelectAlle = string.Format(_SqlSelectAlle, tabellenname);
            HoleAlle(exportParameter.ServerParameter);
        }

        public override DsFinVkReferences ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkReferences daten = null;

            try
            {
                daten = new DsFinVkReferences
                {
                    Mandant = (byte)_ErmittleWert<int>(datensatz, "kajs_mandant"),
                    Keyfili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                    Kasse = _ErmittleWert<int>(datensatz, "kajs_kasse"),
                    Keykast = _ErmittleWert<int>(datensatz, "kajs_key_kast"),
                    KassenId = _ErmittleWert<string>(datensatz, "kajs_kasse_id"),
                    Erstellungsdatum = _ErmittleWert<DateTime>(datensatz, "kajs_erstellung"),
                    BonNr = _ErmittleWert<string>(datensatz, "kjrf_bonnr"),
                    BonPos = _ErmittleWert<int>(datensatz, "kjrf_bonpos"),
                    LfdNr = _ErmittleWert<int>(datensatz, "kjrf_lfdnr"),
                    RefTyp = _ErmittleWert<string>(datensatz, "kjrf_ref_typ"),
                    RefName = _ErmittleWert<string>(datensatz, "kjrf_ref_name"),
                    RefDatum = _ErmittleWert<string>(datensatz, "kjrf_ref_datum"),
                    RefZKasseId = _ErmittleWert<string>(datensatz, "kjrf_ref_z_kasse_id"),
                    RefZNr = _ErmittleWert<int>(datensatz, "kjrf_ref_z_nr"),
                    RefBonId = _ErmittleWert<string>(datensatz, "kjrf_ref_bon_id"),
                    RefAnlagedatum = _ErmittleWert<DateTime>(datensatz, "kjrf_anlagedatum"),
                    Status = GlobaleDefinitionen.ElementStatus.Neu,
                };

                // Runs before any writer sees the object, so all output carries the adjusted id.
                daten.KassenId = daten.KassenId.PasseClientIdAn();

                var refdatum = daten.RefDatum;
                try
                {
                    if (string.IsNullOrWhiteSpace(refdatum))
                    {
                        daten.RefDatum = string.Empty;
                    }

                    // Converts the text to round-trip ISO 8601 and drops an all-zero fraction: a
                    // value rendered as …T10:30:00.0000000+01:00 becomes …T10:30:00+01:00, while a
                    // non-zero fraction such as .5000000 stays. Text without an offset gets the
                    // local one.
                    daten.RefDatum = DateTimeOffset.Parse(daten.RefDatum).ToString("o").Replace(".0000000", string.Empty);
                }
                catch (Exception)
                {
                    // Blank and unparseable dates both end here: the original text is logged and
                    // the field is exported empty, without adding to the error list.
                    LogSchreiber.Schreibe(string.Format("Ungueltiges RefDatum: {0}", refdatum));
                    daten.RefDatum = string.Empty;
                }

                _SchreibeZeilen(daten);
            }
            catch (Exception ex)
            {
                // If a column cannot be read, daten is still null and null is returned; a failure
                // in writing returns the filled object.
                AktuelleFehlermeldungen.Add(ex.Message);
            }

            return daten;
        }

    }
}
