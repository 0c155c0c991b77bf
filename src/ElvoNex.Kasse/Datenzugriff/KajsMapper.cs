/*
 * Maps rows of the dbo.kajs table to Kajs objects and back, as a PruefsummenMapperBasis subclass
 * that supplies SQL text, parameter lists, key checks and validation. Two setup overrides fill the
 * inherited statement fields and three private ones, and the parameter-list methods then bind
 * values whose names must match those statements exactly. Every key-based WHERE clause and key
 * parameter list here identifies a row by four columns: mandant, key_fili, kasse and key_kast.
 * ErmittleKleinstenKassenstart is the only public query of its own and returns the smallest
 * key_kast for a filter, or 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Besides the generic insert, update, select and delete statements, it provides two narrower
    /// updates that write only the checksum-related columns, handed out by the override pairs
    /// below.
    /// </summary>
    public class KajsMapper: PruefsummenMapperBasis<Kajs>, IKajsMapper
    {
        /// <summary>
        /// SQL that rewrites only kajs_abweichung for one row; it is filled in
        /// _DefiniereZusaetzlicheSqlStatements and stays null until that runs.
        /// </summary>
        private string _SqlUpdateAbweichung;
        /// <summary>
        /// SQL that rewrites kajs_pruefsumme, kajs_vergleich and kajs_abweichung together for one
        /// row, leaving every other column untouched.
        /// </summary>
        private string _SqlUpdatePruefsumme;
        /// <summary>
        /// Aggregate query used only by ErmittleKleinstenKassenstart.
        /// </summary>
        private string _SqlErmittleKleinstenKassenstart;

        /// <summary>
        /// Assigns the hand-written statements. _SqlSelectAlle is also assigned in
        /// _DefiniereGenerierteSqlStatements, so whichever of the two runs last decides which text
        /// is in effect.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // No WHERE and no ORDER BY, so this returns every row of the table in whatever order
            // the server delivers.
            _SqlSelectKurzliste =
                @"SELECT * FROM dbo.kajs ";

            // The <<PlatzhalterWhere>> token is not valid SQL and must be replaced before
            // execution. It sits before ORDER BY, so a substituted condition lands in the right
            // place, and rows come back sorted by kajs_key_kast.
            _SqlSelectAlle = @"
SELECT * FROM dbo.kajs 
 <<PlatzhalterWhere>>
 ORDER BY kajs_key_kast";

            // MIN over no rows yields NULL, and ISNULL turns that into 0, so the statement returns
            // one row even for an empty table. The alias reuses the column name that
            // ErzeugeDatenObjektAus reads into kajs_key_kast.
            _SqlErmittleKleinstenKassenstart =
                @"SELECT ISNULL(MIN(kajs_key_kast), 0) AS kajs_key_kast FROM dbo.kajs ";

            // Positional parameters: @P1 to @P3 carry the new values and @P4 to @P7 the four key
            // columns, in the order _ErstelleParameterListeFuerPruefsummen builds them.
            _SqlUpdatePruefsumme =
                @" UPDATE dbo.kajs
    SET kajs_pruefsumme = @P1,
        kajs_vergleich = @P2,
        kajs_abweichung = @P3
WHERE kajs_mandant = @P4
   AND kajs_key_fili = @P5
   AND kajs_kasse = @P6
   AND kajs_key_kast = @P7";

            // Uses the same key as the checksum update, shifted to @P2 to @P5, with only the
            // deviation flag in @P1.
            _SqlUpdateAbweichung =
                @" UPDATE dbo.kajs
    SET kajs_abweichung = @P1
WHERE kajs_mandant = @P2
   AND kajs_key_fili = @P3
   AND kajs_kasse = @P4
   AND kajs_key_kast = @P5";

        }

        protected override IDataParameter[] _ErstelleParameterListeFuerAbweichung(Kajs element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@P1", element.kajs_abweichung),
                Abfragen.ErzeugeParameter("@P2", element.kajs_mandant),
                Abfragen.ErzeugeParameter("@P3", element.kajs_key_fili),
                Abfragen.ErzeugeParameter("@P4", element.kajs_kasse),
                Abfragen.ErzeugeParameter("@P5", element.kajs_key_kast)
            };
        }

        /// <summary>
        /// Returns the statement prepared during setup, which is null if
        /// _DefiniereZusaetzlicheSqlStatements has not run yet.
        /// </summary>
        protected override string _ErstelleStatementFuerAbweichung()
        {
            return _SqlUpdateAbweichung;
        }

        protected override string _ErstelleStatementFuerPruefsummen()
        {
            return _SqlUpdatePruefsumme;
        }

        /// <summary>
        /// Parameter names follow _SqlUpdatePruefsumme. Renumbering one side without the other
        /// would bind a key column into SET or a checksum into WHERE.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerPruefsummen(Kajs element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@P1", element.kajs_pruefsumme),
                Abfragen.ErzeugeParameter("@P2", element.kajs_vergleich),
                Abfragen.ErzeugeParameter("@P3", element.kajs_abweichung),
                Abfragen.ErzeugeParameter("@P4", element.kajs_mandant),
                Abfragen.ErzeugeParameter("@P5", element.kajs_key_fili),
                Abfragen.ErzeugeParameter("@P6", element.kajs_kasse),
                Abfragen.ErzeugeParameter("@P7", element.kajs_key_kast)
            };
        }

        /// <summary>
        /// Runs the aggregate statement through the inherited filter lookup and reads kajs_key_kast
        /// from the first returned element. Example: if the rows the query sees have kajs_key_kast
        /// 7, 3 and 12, MIN yields 3; if it sees none, ISNULL yields 0.
        /// </summary>
        public int ErmittleKleinstenKassenstart(ServerParameter serverParameter,
                                                IList<Filterkriterium> filterkriterien)
        {
            var angeforderteDaten = _HoleAlleFuerFilter(serverParameter, filterkriterien,
                                                        _SqlErmittleKleinstenKassenstart);

            // Guards against an empty result list by returning the same 0 the SQL uses for no
            // rows, so First cannot throw here.
            if (!angeforderteDaten.HatElemente())
            {
                return 0;
            }

            return angeforderteDaten.First().kajs_key_kast;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Selects all rows of one mandant, bound through @Mandant rather than through the key
            // parameter names.
            _SqlSelectAlle = "SELECT * FROM dbo.kajs WHERE kajs_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.kajs WHERE kajs_mandant = @KajsMandant " + 
                " AND kajs_key_fili = @KajsKeyFili " + 
                " AND kajs_kasse = @KajsKasse " + 
                " AND kajs_key_kast = @KajsKeyKast";
            _SqlDelete = "DELETE FROM dbo.kajs WHERE kajs_mandant = @KajsMandant " + 
                 " AND kajs_key_fili = @KajsKeyFili " + 
                 " AND kajs_kasse = @KajsKasse " + 
                 " AND kajs_key_kast = @KajsKeyKast";
            // Key columns appear only in WHERE, so an update cannot move a row to a different key;
            // every other column is overwritten from the element.
            _SqlUpdate = @" UPDATE dbo.kajs
    SET kajs_kasse_id = @KajsKasseId,
        kajs_erstellung = @KajsErstellung,
        kajs_buchungstag = @KajsBuchungstag,
        kajs_taxonomie_version = @KajsTaxonomieVersion,
        kajs_start_id = @KajsStartId,
        kajs_ende_id = @KajsEndeId,
        kajs_mand_name = @KajsMandName,
        kajs_mand_strasse = @KajsMandStrasse,
        kajs_mand_plz = @KajsMandPlz,
        kajs_mand_ort = @KajsMandOrt,
        kajs_mand_land = @KajsMandLand,
        kajs_mand_stnr = @KajsMandStnr,
        kajs_mand_ustid = @KajsMandUstid,
        kajs_zahlungen = @KajsZahlungen,
        kajs_barzahlungen = @KajsBarzahlungen,
        kajs_kass_name = @KajsKassName,
        kajs_kass_strasse = @KajsKassStrasse,
        kajs_kass_plz = @KajsKassPlz,
        kajs_kass_ort = @KajsKassOrt,
        kajs_kass_land = @KajsKassLand,
        kajs_kass_ustid = @KajsKassUstid,
        kajs_kasse_brand = @KajsKasseBrand,
        kajs_kasse_modell = @KajsKasseModell,
        kajs_kasse_seriennr = @KajsKasseSeriennr,
        kajs_kasse_sw_brand = @KajsKasseSwBrand,
        kajs_kasse_sw_version = @KajsKasseSwVersion,
        kajs_kasse_basiswaeh_code = @KajsKasseBasiswaehCode,
        kajs_keine_ust_zuordnung = @KajsKeineUstZuordnung,
        kajs_anlagedatum = @KajsAnlagedatum,
        kajs_kass_standort = @KajsKassStandort,
        kajs_pruefsumme = @KajsPruefsumme,
        kajs_vergleich = @KajsVergleich,
        kajs_abweichung = @KajsAbweichung
WHERE kajs_mandant = @KajsMandant
   AND kajs_key_fili = @KajsKeyFili
   AND kajs_kasse = @KajsKasse
   AND kajs_key_kast = @KajsKeyKast";
            // The column list and the VALUES list are in the same order. A new column needs an
            // entry in both, in _SqlUpdate and in _ErstelleParameterListeFuerSpeicherung.
            _SqlInsert = @"INSERT dbo.kajs (kajs_mandant, kajs_key_fili, kajs_kasse, kajs_kasse_id, 
  kajs_erstellung, kajs_key_kast, kajs_buchungstag, kajs_taxonomie_version, 
  kajs_start_id, kajs_ende_id, kajs_mand_name, kajs_mand_strasse, 
  kajs_mand_plz, kajs_mand_ort, kajs_mand_land, kajs_mand_stnr, 
  kajs_mand_ustid, kajs_zahlungen, kajs_barzahlungen, kajs_kass_name, 
  kajs_kass_strasse, kajs_kass_plz, kajs_kass_ort, kajs_kass_land, 
  kajs_kass_ustid, kajs_kasse_brand, kajs_kasse_modell, kajs_kasse_seriennr, 
  kajs_kasse_sw_brand, kajs_kasse_sw_version, kajs_kasse_basiswaeh_code, kajs_keine_ust_zuordnung, 
  kajs_anlagedatum, kajs_kass_standort, kajs_pruefsumme, kajs_vergleich, 
  kajs_abweichung) VALUES (@KajsMandant, @KajsKeyFili, @KajsKasse, @KajsKasseId, 
  @KajsErstellung, @KajsKeyKast, @KajsBuchungstag, @KajsTaxonomieVersion, 
  @KajsStartId, @KajsEndeId, @KajsMandName, @KajsMandStrasse, 
  @KajsMandPlz, @KajsMandOrt, @KajsMandLand, @KajsMandStnr, 
  @KajsMandUstid, @KajsZahlungen, @KajsBarzahlungen, @KajsKassName, 
  @KajsKassStrasse, @KajsKassPlz, @KajsKassOrt, @KajsKassLand, 
  @KajsKassUstid, @KajsKasseBrand, @KajsKasseModell, @KajsKasseSeriennr, 
  @KajsKasseSwBrand, @KajsKasseSwVersion, @KajsKasseBasiswaehCode, @KajsKeineUstZuordnung, 
  @KajsAnlagedatum, @KajsKassStandort, @KajsPruefsumme, @KajsVergleich, 
  @KajsAbweichung)";
            // Removes every row of one mandant at once, whatever the other three key columns hold.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.kajs WHERE kajs_mandant = @Mandant";

        }

        /// <summary>
        /// kajs_mandant and kajs_kasse are bytes, so the test only rejects 0; kajs_key_fili and
        /// kajs_key_kast are not checked. Example: mandant 1 with kasse 0 throws an
        /// ArgumentException without a message.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kajs element)
        {
            if (element.kajs_mandant <= 0 || element.kajs_kasse <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Builds an element from the current record by column name. Dates and amounts are read as
        /// nullable types, so NULL columns stay null, while kajs_abweichung is read as a plain
        /// bool. Status Unveraendert marks the object as matching the stored row.
        /// </summary>
        public override Kajs ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Kajs
            {
                kajs_mandant = _ErmittleWert<byte>(datensatz, "kajs_mandant"),
                kajs_key_fili = _ErmittleWert<int>(datensatz, "kajs_key_fili"),
                kajs_kasse = _ErmittleWert<byte>(datensatz, "kajs_kasse"),
                kajs_kasse_id = _ErmittleWert<string>(datensatz, "kajs_kasse_id"),
                kajs_erstellung = _ErmittleWert<DateTime?>(datensatz, "kajs_erstellung"),
                kajs_key_kast = _ErmittleWert<int>(datensatz, "kajs_key_kast"),
                kajs_buchungstag = _ErmittleWert<DateTime?>(datensatz, "kajs_buchungstag"),
                kajs_taxonomie_version = _ErmittleWert<string>(datensatz, "kajs_taxonomie_version"),
                kajs_start_id = _ErmittleWert<string>(datensatz, "kajs_start_id"),
                kajs_ende_id = _ErmittleWert<string>(datensatz, "kajs_ende_id"),
                kajs_mand_name = _ErmittleWert<string>(datensatz, "kajs_mand_name"),
                kajs_mand_strasse = _ErmittleWert<string>(datensatz, "kajs_mand_strasse"),
                kajs_mand_plz = _ErmittleWert<string>(datensatz, "kajs_mand_plz"),
                kajs_mand_ort = _ErmittleWert<string>(datensatz, "kajs_mand_ort"),
                kajs_mand_land = _ErmittleWert<string>(datensatz, "kajs_mand_land"),
                kajs_mand_stnr = _ErmittleWert<string>(datensatz, "kajs_mand_stnr"),
                kajs_mand_ustid = _ErmittleWert<string>(datensatz, "kajs_mand_ustid"),
                kajs_zahlungen = _ErmittleWert<decimal?>(datensatz, "kajs_zahlungen"),
                kajs_barzahlungen = _ErmittleWert<decimal?>(datensatz, "kajs_barzahlungen"),
                kajs_kass_name = _ErmittleWert<string>(datensatz, "kajs_kass_name"),
                kajs_kass_strasse = _ErmittleWert<string>(datensatz, "kajs_kass_strasse"),
                kajs_kass_plz = _ErmittleWert<string>(datensatz, "kajs_kass_plz"),
                kajs_kass_ort = _ErmittleWert<string>(datensatz, "kajs_kass_ort"),
                kajs_kass_land = _ErmittleWert<string>(datensatz, "kajs_kass_land"),
                kajs_kass_ustid = _ErmittleWert<string>(datensatz, "kajs_kass_ustid"),
                kajs_kasse_brand = _ErmittleWert<string>(datensatz, "kajs_kasse_brand"),
                kajs_kasse_modell = _ErmittleWert<string>(datensatz, "kajs_kasse_modell"),
                kajs_kasse_seriennr = _ErmittleWert<string>(datensatz, "kajs_kasse_seriennr"),
                kajs_kasse_sw_brand = _ErmittleWert<string>(datensatz, "kajs_kasse_sw_brand"),
                kajs_kasse_sw_version = _ErmittleWert<string>(datensatz, "kajs_kasse_sw_version"),
                kajs_kasse_basiswaeh_code = _ErmittleWert<string>(datensatz, "kajs_kasse_basiswaeh_code"),
                kajs_keine_ust_zuordnung = _ErmittleWert<string>(datensatz, "kajs_keine_ust_zuordnung"),
                kajs_anlagedatum = _ErmittleWert<DateTime?>(datensatz, "kajs_anlagedatum"),
                kajs_kass_standort = _ErmittleWert<string>(datensatz, "kajs_kass_standort"),
                kajs_pruefsumme = _ErmittleWert<string>(datensatz, "kajs_pruefsumme"),
                kajs_vergleich = _ErmittleWert<string>(datensatz, "kajs_vergleich"),
                kajs_abweichung = _ErmittleWert<bool>(datensatz, "kajs_abweichung"),
                Status = ElementStatus.Unveraendert
            };
        }

        /// <summary>
        /// One list serves both _SqlInsert and _SqlUpdate. The insert uses every name; the update
        /// puts the key names in WHERE and the rest in SET.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kajs element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@KajsMandant", element.kajs_mandant),
                Abfragen.ErzeugeParameter("@KajsKeyFili", element.kajs_key_fili),
                Abfragen.ErzeugeParameter("@KajsKasse", element.kajs_kasse),
                Abfragen.ErzeugeParameter("@KajsKasseId", element.kajs_kasse_id),
                Abfragen.ErzeugeParameter("@KajsErstellung", element.kajs_erstellung),
                Abfragen.ErzeugeParameter("@KajsKeyKast", element.kajs_key_kast),
                Abfragen.ErzeugeParameter("@KajsBuchungstag", element.kajs_buchungstag),
                Abfragen.ErzeugeParameter("@KajsTaxonomieVersion", element.kajs_taxonomie_version),
                Abfragen.ErzeugeParameter("@KajsStartId", element.kajs_start_id),
                Abfragen.ErzeugeParameter("@KajsEndeId", element.kajs_ende_id),
                Abfragen.ErzeugeParameter("@KajsMandName", element.kajs_mand_name),
                Abfragen.ErzeugeParameter("@KajsMandStrasse", element.kajs_mand_strasse),
                Abfragen.ErzeugeParameter("@KajsMandPlz", element.kajs_mand_plz),
                Abfragen.ErzeugeParameter("@KajsMandOrt", element.kajs_mand_ort),
                Abfragen.ErzeugeParameter("@KajsMandLand", element.kajs_mand_land),
                Abfragen.ErzeugeParameter("@KajsMandStnr", element.kajs_mand_stnr),
                Abfragen.ErzeugeParameter("@KajsMandUstid", element.kajs_mand_ustid),
                Abfragen.ErzeugeParameter("@KajsZahlungen", element.kajs_zahlungen),
                Abfragen.ErzeugeParameter("@KajsBarzahlungen", element.kajs_barzahlungen),
                Abfragen.ErzeugeParameter("@KajsKassName", element.kajs_kass_name),
                Abfragen.ErzeugeParameter("@KajsKassStrasse", element.kajs_kass_strasse),
                Abfragen.ErzeugeParameter("@KajsKassPlz", element.kajs_kass_plz),
                Abfragen.ErzeugeParameter("@KajsKassOrt", element.kajs_kass_ort),
                Abfragen.ErzeugeParameter("@KajsKassLand", element.kajs_kass_land),
                Abfragen.ErzeugeParameter("@KajsKassUstid", element.kajs_kass_ustid),
                Abfragen.ErzeugeParameter("@KajsKasseBrand", element.kajs_kasse_brand),
                Abfragen.ErzeugeParameter("@KajsKasseModell", element.kajs_kasse_modell),
                Abfragen.ErzeugeParameter("@KajsKasseSeriennr", element.kajs_kasse_seriennr),
                Abfragen.ErzeugeParameter("@KajsKasseSwBrand", element.kajs_kasse_sw_brand),
                Abfragen.ErzeugeParameter("@KajsKasseSwVersion", element.kajs_kasse_sw_version),
                Abfragen.ErzeugeParameter("@KajsKasseBasiswaehCode", element.kajs_kasse_basiswaeh_code),
                Abfragen.ErzeugeParameter("@KajsKeineUstZuordnung", element.kajs_keine_ust_zuordnung),
                Abfragen.ErzeugeParameter("@KajsAnlagedatum", element.kajs_anlagedatum),
                Abfragen.ErzeugeParameter("@KajsKassStandort", element.kajs_kass_standort),
                Abfragen.ErzeugeParameter("@KajsPruefsumme", element.kajs_pruefsumme),
                Abfragen.ErzeugeParameter("@KajsVergleich", element.kajs_vergleich),
                Abfragen.ErzeugeParameter("@KajsAbweichung", element.kajs_abweichung)
            };

        }

        /// <summary>
        /// Holds only the four key values, matching the placeholders of _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kajs element)
        {
            return new IDataParameter[]
            {
               Abfragen.ErzeugeParameter("@KajsMandant", element.kajs_mandant),
                Abfragen.ErzeugeParameter("@KajsKeyFili", element.kajs_key_fili),
                Abfragen.ErzeugeParameter("@KajsKasse", element.kajs_kasse),
                Abfragen.ErzeugeParameter("@KajsKeyKast", element.kajs_key_kast)
            };
        }

        /// <summary>
        /// Creates a new KajsPruefung on each call and replaces the inherited
        /// AktuelleFehlermeldungen with its result, discarding messages left from any earlier
        /// element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kajs element)
        {
            AktuelleFehlermeldungen = new KajsPruefung().Pruefe(element);
        }
    }
}
