/*
 * Reads kajt rows joined to the entries of a start table, passes each row to a single writer, and
 * then derives AnzahlSpaltenMax from the longest certificate. _ErmittleUndSchreibe fills the SQL
 * template with the table name, calls HoleAlle, and uses the first returned row for the column
 * count. Rows are built in ErzeugeDatenObjektAus and written through _SchreibeZeilen while they
 * are being read. AnzahlSpaltenMax is meaningful only after _ErmittleUndSchreibe has run, and the
 * first error in AktuelleFehlermeldungen ends the read loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Implementationen;
using GlobaleDefinitionen;
using System.Linq;
namespace ElvoNex.Kasse.Datenzugriff
{

    public class DsFinVkExportMapperTse : DsFinVkDatenMapper<DsFinVkExportTse>, IDsFinVkExportMapperTse
    {
        /// <summary>
        /// Name des ExportMapper.
        /// </summary>
        private const string _ExportMapperName = "TSE";

        #region Properties

        /// <summary>
        /// Stays 0 until _ErmittleUndSchreibe sets it, either from the certificate length or to 2
        /// when no rows come back.
        /// </summary>
        private int _AnzahlSpaltenMax;

        public int AnzahlSpaltenMax
        {
            get { return _AnzahlSpaltenMax; }
        }

        #endregion

        public DsFinVkExportMapperTse() : base()
        {
            // Without injected writers, DsFinVkTseSchreiber is the only writer.
            _InitialisiereExportSchreiber();
        }

        public DsFinVkExportMapperTse(IList<IDsFinVkExportSchreiber<DsFinVkExportTse>> exportSchreiber) : base()
        {
            _ExportSchreiber = exportSchreiber;
        }

        public DsFinVkExportMapperTse(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

         #region Methoden

        protected override void _InitialisiereExportSchreiber()
        {
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportTse>>
            {
               new DsFinVkTseSchreiber()
            };
        }

        #endregion

        #region Generierte Methoden

        /// <summary>
        /// Definiert generierte Statementes
        /// </summary>
        override protected void _DefiniereGenerierteSqlStatements()
        {

            // The {0} placeholder appears twice, in the subquery and in the main query, and
            // string.Format fills both with the same table. The subquery repeats the main join
            // without referring to the outer row, so kajt_zertifikat_laenge holds the maximum over
            // all joined rows and is the same on every row.
            _SqlSelectAlle = @"
SELECT 
    Starts.kajs_mandant, 
    Starts.kajs_key_fili, 
    Starts.kajs_kasse, 
    Starts.kajs_key_kast,  
    Starts.kajs_kasse_id, 
    Starts.kajs_erstellung,
    kajt.Kajt_id,
    kajt.kajt_serial,
    kajt.kajt_sig_algo,
    kajt.kajt_zeitformat,
    kajt.kajt_pd_encoding,
    kajt.kajt_public_key,
    kajt.kajt_zertifikat,
    (SELECT 
    Max(kajt.kajt_zertifikat_laenge)
FROM dbo.{0} AS Starts 
 JOIN dbo.kajt WITH (NOLOCK)
   ON kajt.kajt_mandant  = Starts.kajs_mandant 
  AND kajt.kajt_key_fili = Starts.kajs_Key_Fili 
  AND kajt.kajt_kasse    = Starts.kajs_kasse     
  AND kajt.kajt_key_kast = Starts.kajs_key_kast) as kajt_zertifikat_laenge,
    kajt.kajt_anlagedatum
FROM dbo.{0} AS Starts 
 JOIN dbo.kajt WITH (NOLOCK)
   ON kajt.kajt_mandant  = Starts.kajs_mandant 
  AND kajt.kajt_key_fili = Starts.kajs_Key_Fili 
  AND kajt.kajt_kasse    = Starts.kajs_kasse     
  AND kajt.kajt_key_kast = Starts.kajs_key_kast
 ORDER BY Starts.kajs_mandant, Starts.kajs_key_fili, Starts.kajs_kasse, Starts.kajs_key_kast";
        }

        #endregion

        #region implementierte Methoden

        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            // Reloaded on every call so the placeholders exist again before formatting.
            _DefiniereGenerierteSqlStatements();
            _SqlSelectAlle = string.Format(_SqlSelectAlle, tabellenname);
            var exportTseListe = HoleAlle(exportParameter.ServerParameter);
            // A null or empty result falls back to 2 columns.
            if (exportTseListe != null && exportTseListe.Count > 0)
            {
                // Any row would do here, because each row carries the same maximum from the
                // subquery.
                var exportTse = exportTseListe.FirstOrDefault();
                // Splits the length into blocks of 1000 and rounds up: 2500 gives 2.5 and then 3,
                // 3000 gives exactly 3, and 0 gives 0. Convert.ToInt16 throws OverflowException
                // once the result exceeds 32767.
                _AnzahlSpaltenMax = Convert.ToInt16(Math.Ceiling(exportTse.ZertifikatLaenge / 1000.0));
            }
            else
                _AnzahlSpaltenMax = 2;
        }

        
       /// <summary>
        /// Methode zum einlesen der Datensätze
        /// </summary>
        /// <param name="reader">DataReader, der die Selektierten Datensätze enthält</param>
        /// <param name="ergebnisliste">Liste in der die Rues objecte abgelegt werdne</param>
        protected override void _LiesDatenInListeAus(IDataReader reader,
                                                      IList<DsFinVkExportTse> ergebnisliste)
        {
            while (reader.Read())
            {
                var elem = ErzeugeUndAktualisiereDatenObjektAus(reader);
                
                if (elem != null)
                {
                    ergebnisliste.Add(elem);
                }

                // The first recorded error stops reading, and the rows built up to that point stay
                // in the list.
                if (AktuelleFehlermeldungen.HatFehler())
                {
                    return;
                }
            }
        }


        /// <summary>
        /// Ermittlung der einzelnen Datensätze.
        /// </summary>
        /// <param name="datensatz">Datensatz aus der Datenbank</param>
        /// <returns>Erzeugtes Datenobjekt</returns>
        public override DsFinVkExportTse ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkExportTse elem = null;

            try
            {
                // ZertifikatLaenge receives the maximum from the subquery, not this row's own
                // certificate length. Mandant is narrowed from int to byte.
                elem = new DsFinVkExportTse
                {
                    Mandant = (byte)_ErmittleWert<int>(datensatz, "kajs_mandant"),
                    Keyfili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                    Kasse = _ErmittleWert<int>(datensatz, "kajs_kasse"),
                    Keykast = _ErmittleWert<int>(datensatz, "kajs_key_kast"),
                    KassenId = _ErmittleWert<string>(datensatz, "kajs_kasse_id"),
                    Erstellungsdatum = _ErmittleWert<System.DateTime>(datensatz, "kajs_erstellung"),
                    Id = _ErmittleWert<int>(datensatz, "Kajt_id"),
                    Serial = _ErmittleWert<string>(datensatz, "kajt_serial"),
                    SigAlgo = _ErmittleWert<string>(datensatz, "kajt_sig_algo"),
                    Zeitformat = _ErmittleWert<string>(datensatz, "kajt_zeitformat"),
                    PdEncoding = _ErmittleWert<string>(datensatz, "kajt_pd_encoding"),
                    PublicKey = _ErmittleWert<string>(datensatz, "kajt_public_key"),
                    Zertifikat = _ErmittleWert<string>(datensatz, "kajt_zertifikat"),
                    ZertifikatLaenge = _ErmittleWert<int>(datensatz, "kajt_zertifikat_laenge"),
                    Anlagedatum = _ErmittleWert<System.DateTime>(datensatz, "kajt_anlagedatum"),
                    // Status auf geänder stellen, damit das Objekt auch an die Datenbank weiter gereicht wird
                    Status = ElementStatus.Geaendert
                };

                // The Id is adjusted before _SchreibeZeilen, so DsFinVkTseSchreiber receives the
                // adjusted value.
                elem.KassenId = elem.KassenId.PasseClientIdAn();

                _SchreibeZeilen(elem);

            }
            catch (Exception ex)
            {
                // Only the message is recorded, and it ends the read loop in _LiesDatenInListeAus.
                AktuelleFehlermeldungen.Add(ex.Message);
            }

            // Null if the initializer threw; otherwise the object, even when writing failed.
            return elem;
        }

        #endregion
    }
}
