/*
 * Reads master data rows for the entries of a start table and passes each row to a fixed set of
 * writers. _ErmittleUndSchreibe puts the given table name into the SQL template and calls
 * HoleAlle. Each row read in _LiesDatenInListeAus becomes a DsFinVkExportStammdaten in
 * ErzeugeDatenObjektAus, which hands it to _SchreibeZeilen at once, so output is produced while
 * reading. The list that HoleAlle returns is not used here. Errors are collected in
 * AktuelleFehlermeldungen rather than thrown, and the first recorded error ends the read loop.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Implementationen;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Data;

namespace ElvoNex.Kasse.Datenzugriff
{
    public class DsFinVkExportMapperStammdaten : DsFinVkDatenMapper<DsFinVkExportStammdaten>, IDsFinVkExportMapperStammdaten
    {
        /// <summary>
        /// Name des ExportMapper.
        /// </summary>
        private const string _ExportMapperName = "Stammdaten";

        /// <summary>
        /// Used when no writers are supplied: after the base constructor has run, it fills
        /// _ExportSchreiber with the three default writers.
        /// </summary>
        public DsFinVkExportMapperStammdaten() : base()
        {
            _InitialisiereExportSchreiber();
        }

        /// <summary>
        /// The caller's list is stored as given, and the default writers are not created.
        /// </summary>
        public DsFinVkExportMapperStammdaten(IList<IDsFinVkExportSchreiber<DsFinVkExportStammdaten>> exportSchreiber) : base()
        {
            _ExportSchreiber = exportSchreiber;
        }

        /// <summary>
        /// Leaves writer setup to the base constructor and does not call
        /// _InitialisiereExportSchreiber itself.
        /// </summary>
        public DsFinVkExportMapperStammdaten(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }


        #region Methoden

        protected override void _InitialisiereExportSchreiber()
        {
            // All three writers are typed on DsFinVkExportStammdaten, so each one is fed the same
            // row object built in ErzeugeDatenObjektAus.
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportStammdaten>>
            {
                new DsFinVkCashpointclosingSchreiber(),
                new DsFinVkLocationSchreiber(),
                new DsFinVkCashregisterSchreiber()
            };
        }

        #endregion


        #region Generierte Methoden

        /// <summary>
        /// Definiert generierte Statementes
        /// </summary>
        override protected void _DefiniereGenerierteSqlStatements()
        {
            // Template with one {0} placeholder for the start table. Each start row is
            // inner-joined to kajs on mandant, fili, kasse and key_kast, so starts without a kajs
            // row drop out, and the result is sorted by those four keys. The two liso joins give a
            // three-letter country code for short values: a one-letter value such as 'D' is first
            // turned into 'DE', a two-letter value is looked up as it is, and liso_iso_code_3 is
            // returned. Values of three or more characters pass through, and a short value without
            // a liso match yields NULL. NOLOCK reads without taking shared locks.
            _SqlSelectAlle = @"
SELECT 
Starts.kajs_mandant, 
    Starts.kajs_key_fili, 
    Starts.kajs_kasse, 
    Starts.kajs_kasse_id, 
    Starts.kajs_erstellung, 
    Starts.kajs_key_kast, 
    kajs.kajs_buchungstag,			
    kajs.kajs_taxonomie_version,
    kajs.kajs_start_id,
    kajs.kajs_ende_id,
    kajs.kajs_mand_name,
    kajs.kajs_mand_strasse,
    kajs.kajs_mand_plz,
    kajs.kajs_mand_ort,
	CASE WHEN LEN(kajs.kajs_mand_land) < 3 THEN l1.liso_iso_code_3 ELSE kajs.kajs_mand_land END AS kajs_mand_land, 
    kajs.kajs_mand_stnr,
    kajs.kajs_mand_ustid,
    kajs.kajs_zahlungen,
    kajs.kajs_barzahlungen,
    kajs.kajs_kass_name,
    kajs.kajs_kass_strasse,
    kajs.kajs_kass_plz,
    kajs.kajs_kass_ort,
	CASE WHEN LEN(kajs.kajs_kass_land) < 3 THEN l2.liso_iso_code_3 ELSE kajs.kajs_kass_land END AS kajs_kass_land, 
    kajs.kajs_kass_ustid,
    kajs.kajs_kasse_brand,
    kajs.kajs_kasse_modell,
    kajs.kajs_kasse_seriennr,
    kajs.kajs_kasse_sw_brand,
    kajs.kajs_kasse_sw_version,
    kajs.kajs_kasse_basiswaeh_code,
    kajs.kajs_keine_ust_zuordnung,
    kajs.kajs_anlagedatum
FROM dbo.{0} AS Starts 
 JOIN dbo.kajs WITH (NOLOCK)
   ON kajs.kajs_mandant  = Starts.kajs_mandant 
  AND kajs.kajs_key_fili = Starts.kajs_Key_Fili 
  AND kajs.kajs_kasse    = Starts.kajs_kasse     
  AND kajs.kajs_key_kast = Starts.kajs_key_kast
 LEFT OUTER JOIN dbo.liso l1 WITH (NOLOCK) ON l1.liso_iso_code_2 = CASE WHEN kajs_mand_land = 'A' THEN 'AT'
                                                                        WHEN kajs_mand_land = 'B' THEN 'BE'
                                                                        WHEN kajs_mand_land = 'D' THEN 'DE'
                                                                        WHEN kajs_mand_land = 'E' THEN 'ES'
                                                                        WHEN kajs_mand_land = 'F' THEN 'FR'
                                                                        WHEN kajs_mand_land = 'H' THEN 'HU'
                                                                        WHEN kajs_mand_land = 'I' THEN 'IT'
                                                                        WHEN kajs_mand_land = 'L' THEN 'LU'
                                                                        WHEN kajs_mand_land = 'N' THEN 'NO'
                                                                        WHEN kajs_mand_land = 'P' THEN 'PT'
                                                                        WHEN kajs_mand_land = 'S' THEN 'SE' 
																		ELSE kajs_mand_land END
 LEFT OUTER  JOIN dbo.liso l2 WITH (NOLOCK) ON l2.liso_iso_code_2 = CASE WHEN kajs.kajs_kass_land = 'A' THEN 'AT'
                                                                         WHEN kajs.kajs_kass_land = 'B' THEN 'BE'
                                                                         WHEN kajs.kajs_kass_land = 'D' THEN 'DE'
                                                                         WHEN kajs.kajs_kass_land = 'E' THEN 'ES'
                                                                         WHEN kajs.kajs_kass_land = 'F' THEN 'FR'
                                                                         WHEN kajs.kajs_kass_land = 'H' THEN 'HU'
                                                                         WHEN kajs.kajs_kass_land = 'I' THEN 'IT'
                                                                         WHEN kajs.kajs_kass_land = 'L' THEN 'LU'
                                                                         WHEN kajs.kajs_kass_land = 'N' THEN 'NO'
                                                                         WHEN kajs.kajs_kass_land = 'P' THEN 'PT'
                                                                         WHEN kajs.kajs_kass_land = 'S' THEN 'SE' 
																		 ELSE kajs.kajs_kass_land END
 ORDER BY Starts.kajs_mandant, Starts.kajs_key_fili, Starts.kajs_kasse, Starts.kajs_key_kast";
        }

        #endregion


        #region implementierte Methoden

        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            // The template is rebuilt on every call so that the {0} placeholder is present again;
            // formatting an already formatted string would keep the previous table name.
            _DefiniereGenerierteSqlStatements();
            _SqlSelectAlle = string.Format(_SqlSelectAlle, tabellenname);
            // The result list is ignored, because every row has already gone to the writers inside
            // ErzeugeDatenObjektAus.
            HoleAlle(exportParameter.ServerParameter);
        }


        /// <summary>
        /// Methode zum einlesen der Datensätze
        /// </summary>
        /// <param name="reader">DataReader, der die Selektierten Datensätze enthält</param>
        /// <param name="ergebnisliste">Liste in der die Rues objecte abgelegt werdne</param>
        protected override void _LiesDatenInListeAus(IDataReader reader,
                                                      IList<DsFinVkExportStammdaten> ergebnisliste)
        {
            while (reader.Read())
            {
                DsFinVkExportStammdaten elem = ErzeugeUndAktualisiereDatenObjektAus(reader);

                if (elem != null)
                {
                    ergebnisliste.Add(elem);
                }

                // Checked after each row, so the first row that leaves an error ends the loop and
                // later rows are neither read nor written. An object that was built before the
                // failure has still been added above.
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
        public override DsFinVkExportStammdaten ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkExportStammdaten elem = null;

            try
            {
                // Mandant is read as int and narrowed to byte; in an unchecked context, values
                // above 255 wrap, so 257 becomes 1. The country columns already hold the value
                // converted by the SQL.
                elem = new DsFinVkExportStammdaten
                {
                    Mandant = (byte)_ErmittleWert<int>(datensatz, "kajs_mandant"),
                    Keyfili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                    Kasse = _ErmittleWert<int>(datensatz, "kajs_kasse"),
                    KassenId = _ErmittleWert<string>(datensatz, "kajs_kasse_id"),
                    Erstellungsdatum = _ErmittleWert<System.DateTime>(datensatz, "kajs_erstellung"),
                    Keykast = _ErmittleWert<int>(datensatz, "kajs_key_kast"),
                    Buchungstag = _ErmittleWert<System.DateTime>(datensatz, "kajs_buchungstag"),
                    TaxonomieVersion = _ErmittleWert<string>(datensatz, "kajs_taxonomie_version"),
                    StartId = _ErmittleWert<string>(datensatz, "kajs_start_id"),
                    EndeId = _ErmittleWert<string>(datensatz, "kajs_ende_id"),
                    MandName = _ErmittleWert<string>(datensatz, "kajs_mand_name"),
                    MandStrasse = _ErmittleWert<string>(datensatz, "kajs_mand_strasse"),
                    MandPlz = _ErmittleWert<string>(datensatz, "kajs_mand_plz"),
                    MandOrt = _ErmittleWert<string>(datensatz, "kajs_mand_ort"),
                    MandLand = _ErmittleWert<string>(datensatz, "kajs_mand_land"),
                    MandSteuerNr = _ErmittleWert<string>(datensatz, "kajs_mand_stnr"),
                    MandUstId = _ErmittleWert<string>(datensatz, "kajs_mand_ustid"),
                    SummeAlleZahlungen = _ErmittleWert<decimal>(datensatz, "kajs_zahlungen"),
                    SummeAlleBarZahlungen = _ErmittleWert<decimal>(datensatz, "kajs_barzahlungen"),
                    KasseName = _ErmittleWert<string>(datensatz, "kajs_kass_name"),
                    KasseStrasse = _ErmittleWert<string>(datensatz, "kajs_kass_strasse"),
                    KassePlz = _ErmittleWert<string>(datensatz, "kajs_kass_plz"),
                    KasseOrt = _ErmittleWert<string>(datensatz, "kajs_kass_ort"),
                    KasseLand = _ErmittleWert<string>(datensatz, "kajs_kass_land"),
                    KasseUstId = _ErmittleWert<string>(datensatz, "kajs_kass_ustid"),
                    KasseBrand = _ErmittleWert<string>(datensatz, "kajs_kasse_brand"),
                    KasseModel = _ErmittleWert<string>(datensatz, "kajs_kasse_modell"),
                    KasseSerienNr = _ErmittleWert<string>(datensatz, "kajs_kasse_seriennr"),
                    KasseSwBrand = _ErmittleWert<string>(datensatz, "kajs_kasse_sw_brand"),
                    KasseSwVersion = _ErmittleWert<string>(datensatz, "kajs_kasse_sw_version"),
                    KasseBasisWaehCode = _ErmittleWert<string>(datensatz, "kajs_kasse_basiswaeh_code"),
                    KeineUstZuordnung = _ErmittleWert<string>(datensatz, "kajs_keine_ust_zuordnung"),
                    Anlagedatum = _ErmittleWert<System.DateTime>(datensatz, "kajs_anlagedatum"),
                    // Status auf geänder stellen, damit das Objekt auch an die Datenbank weiter gereicht wird
                    Status = ElementStatus.Geaendert
                };

                // The Id is adjusted before _SchreibeZeilen, so the writers receive the adjusted
                // Id and not the raw column value.
                elem.KassenId = elem.KassenId.PasseClientIdAn();

                // Writing happens here, one row at a time, while the reader is still open. If a
                // writer throws, control reaches the catch with elem already set.
                _SchreibeZeilen(elem);
            }
            catch (System.Exception ex)
            {
                // Only the message is kept. The failure reaches the caller through
                // AktuelleFehlermeldungen, which also stops the read loop.
                AktuelleFehlermeldungen.Add(ex.Message);
            }

            // Null if the initializer threw; otherwise the built object, even when adjusting the
            // Id or writing failed afterwards.
            return elem;
        }

        #endregion
    }
}
