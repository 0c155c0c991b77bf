/*
 * Maps kjkm rows to Kjkm objects and back on top of PruefsummenMapperBasis. Besides the usual
 * insert, update and delete, it supplies two narrow updates. One writes kjkm_pruefsumme,
 * kjkm_vergleich and kjkm_abweichung; the other writes only kjkm_abweichung. Each comes from a
 * paired statement override and parameter-list override. HoleBelegKopfdaten runs a grouped sum
 * through the base filter mechanism. Rows are identified by kjkm_mandant, kjkm_key_fili,
 * kjkm_kasse, kjkm_key_kast, kjkm_lfdnr and kjkm_ust_id.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class KjkmMapper : PruefsummenMapperBasis<Kjkm> , IKjkmMapper
    {
        /// <summary>
        /// Only kjkm_mandant, kjkm_kasse and kjkm_ust_id must be positive. kjkm_key_fili,
        /// kjkm_key_kast and kjkm_lfdnr may be zero. The message lists values so the failing
        /// element can be identified.
        /// </summary>
        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Kjkm element)
        {
            if (element.kjkm_mandant <= 0 || element.kjkm_kasse <= 0 || element.kjkm_ust_id <= 0)
                throw new ArgumentException($"KjkmMapper: Prüfung der Schlüsselfelder fehlgeschlagen: " +
                    $"Mandant {element.Mandant}, Kasse {element.kjkm_kasse}, UStID {element.kjkm_ust_id}");
        }
        protected override void _DefiniereZusaetzlicheSqlStatements() {
                _SqlSelectKurzliste = "SELECT * FROM dbo.kjkm WHERE kjkm_mandant = @Mandant ";
            // The statement has no WHERE yet, so text put at <<PlatzhalterWhere>> has to supply
            // the whole condition.
            _SqlSelectAlle = @"
SELECT * FROM dbo.kjkm 
 <<PlatzhalterWhere>>
 ORDER BY kjkm_lfdnr";

            // Sums kjkm_betrag_brutto per kjkm_kasse_id and kjkm_ust_id. For example, rows
            // (A,1,10.00), (A,1,5.50) and (A,2,3.00) give (A,1,15.50) and (A,2,3.00), ordered by
            // ust id. Here the marker follows an existing WHERE, so inserted text has to continue
            // that condition.
            _SqlErmittleBelegKopfdaten = @"
SELECT kjkm_kasse_id, kjkm_ust_id , SUM(kjkm_betrag_brutto) AS kjkm_betrag_brutto
  FROM dbo.kjkm
 WHERE kjkm_mandant = @Mandant
<<PlatzhalterWhere>>
GROUP BY kjkm_kasse_id,kjkm_ust_id 
ORDER BY kjkm_ust_id 
";

            // @P1–@P3 are the three new values and @P4–@P9 the six key columns, in the order
            // _ErstelleParameterListeFuerPruefsummen builds them.
            _SqlUpdatePruefsumme = @" UPDATE dbo.kjkm    SET kjkm_pruefsumme = @P1,        kjkm_vergleich = @P2,        kjkm_abweichung = @P3 WHERE kjkm_mandant = @P4   AND kjkm_key_fili = @P5   AND kjkm_kasse = @P6   AND kjkm_key_kast = @P7   AND kjkm_lfdnr = @P8   AND kjkm_ust_id = @P9";
            // @P1 is the new kjkm_abweichung and @P2–@P7 the key. The numbering is shifted against
            // _SqlUpdatePruefsumme, so the two parameter lists cannot be exchanged.
            _SqlUpdateAbweichung = @" UPDATE dbo.kjkm    SET kjkm_abweichung = @P1 WHERE kjkm_mandant = @P2   AND kjkm_key_fili = @P3   AND kjkm_kasse = @P4   AND kjkm_key_kast = @P5   AND kjkm_lfdnr = @P6   AND kjkm_ust_id = @P7";
        }

        private string _SqlErmittleBelegKopfdaten;
        private string       _SqlUpdatePruefsumme;
        private string       _SqlUpdateAbweichung;

        /// <summary>
        /// Returns one Kjkm per kasse id and ust id group. The rows behind it hold only those two
        /// columns and the summed kjkm_betrag_brutto, so other properties do not come from stored
        /// values.
        /// </summary>
        public ObservableCollection<Kjkm> HoleBelegKopfdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlErmittleBelegKopfdaten);
        }

        protected override string _ErstelleStatementFuerAbweichung()
        {
            return _SqlUpdateAbweichung;
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerAbweichung(Kjkm element)
        {
            IDataParameter[] coll = {
Abfragen.ErzeugeParameter("@P1", element.kjkm_abweichung),
Abfragen.ErzeugeParameter("@P2", element.kjkm_mandant),
Abfragen.ErzeugeParameter("@P3", element.kjkm_key_fili),
Abfragen.ErzeugeParameter("@P4", element.kjkm_kasse),
Abfragen.ErzeugeParameter("@P5", element.kjkm_key_kast),
Abfragen.ErzeugeParameter("@P6", element.kjkm_lfdnr),
Abfragen.ErzeugeParameter("@P7", element.kjkm_ust_id)
            };
            return coll;
        }

        protected override string _ErstelleStatementFuerPruefsummen()
        {
            return _SqlUpdatePruefsumme;
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerPruefsummen(Kjkm element)
        {
            IDataParameter[] coll = {
Abfragen.ErzeugeParameter("@P1", element.kjkm_pruefsumme),
Abfragen.ErzeugeParameter("@P2", element.kjkm_vergleich),
Abfragen.ErzeugeParameter("@P3", element.kjkm_abweichung),
Abfragen.ErzeugeParameter("@P4", element.kjkm_mandant),
Abfragen.ErzeugeParameter("@P5", element.kjkm_key_fili),
Abfragen.ErzeugeParameter("@P6", element.kjkm_kasse),
Abfragen.ErzeugeParameter("@P7", element.kjkm_key_kast),
Abfragen.ErzeugeParameter("@P8", element.kjkm_lfdnr),
Abfragen.ErzeugeParameter("@P9", element.kjkm_ust_id)
            };
            return coll;
        }                

        protected override void _DefiniereGenerierteSqlStatements() {
            _SqlSelectAlle = "SELECT * FROM dbo.kjkm WHERE kjkm_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.kjkm WHERE kjkm_mandant = @KjkmMandant   AND kjkm_key_fili = @KjkmKeyFili   AND kjkm_kasse = @KjkmKasse   AND kjkm_key_kast = @KjkmKeyKast   AND kjkm_lfdnr = @KjkmLfdnr   AND kjkm_ust_id = @KjkmUstId";
            _SqlDelete = "DELETE FROM dbo.kjkm WHERE kjkm_mandant = @KjkmMandant   AND kjkm_key_fili = @KjkmKeyFili   AND kjkm_kasse = @KjkmKasse   AND kjkm_key_kast = @KjkmKeyKast   AND kjkm_lfdnr = @KjkmLfdnr   AND kjkm_ust_id = @KjkmUstId";
            _SqlUpdate = " UPDATE dbo.kjkm    SET kjkm_bonnr = @KjkmBonnr,        kjkm_kasse_id = @KjkmKasseId,        kjkm_betrag_brutto = @KjkmBetragBrutto,        kjkm_betrag_netto = @KjkmBetragNetto,        kjkm_betrag_ust = @KjkmBetragUst,        kjkm_anlagedatum = @KjkmAnlagedatum,        kjkm_pruefsumme = @KjkmPruefsumme,        kjkm_vergleich = @KjkmVergleich,        kjkm_abweichung = @KjkmAbweichung WHERE kjkm_mandant = @KjkmMandant   AND kjkm_key_fili = @KjkmKeyFili   AND kjkm_kasse = @KjkmKasse   AND kjkm_key_kast = @KjkmKeyKast   AND kjkm_lfdnr = @KjkmLfdnr   AND kjkm_ust_id = @KjkmUstId";
            _SqlInsert = "INSERT dbo.kjkm (kjkm_mandant, kjkm_key_fili, kjkm_kasse, kjkm_key_kast,   kjkm_lfdnr, kjkm_ust_id, kjkm_bonnr, kjkm_kasse_id,   kjkm_betrag_brutto, kjkm_betrag_netto, kjkm_betrag_ust, kjkm_anlagedatum,   kjkm_pruefsumme, kjkm_vergleich, kjkm_abweichung) VALUES (@KjkmMandant, @KjkmKeyFili, @KjkmKasse, @KjkmKeyKast,   @KjkmLfdnr, @KjkmUstId, @KjkmBonnr, @KjkmKasseId,   @KjkmBetragBrutto, @KjkmBetragNetto, @KjkmBetragUst, @KjkmAnlagedatum,   @KjkmPruefsumme, @KjkmVergleich, @KjkmAbweichung)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.kjkm WHERE kjkm_mandant = @Mandant";
        }

        /// <summary>
        /// kjkm_mandant and kjkm_kasse are read as byte and kjkm_ust_id as short. The three amounts
        /// are read as decimal? so they can hold no value. The object is marked
        /// ElementStatus.Unveraendert.
        /// </summary>
        public override GlobaleDefinitionen.Kjkm ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var Datensatz = new GlobaleDefinitionen.Kjkm
            {

                kjkm_mandant = _ErmittleWert<byte>(datensatz, "kjkm_mandant"),
                kjkm_key_fili = _ErmittleWert<int>(datensatz, "kjkm_key_fili"),
                kjkm_kasse = _ErmittleWert<byte>(datensatz, "kjkm_kasse"),
                kjkm_key_kast = _ErmittleWert<int>(datensatz, "kjkm_key_kast"),
                kjkm_lfdnr = _ErmittleWert<int>(datensatz, "kjkm_lfdnr"),
                kjkm_ust_id = _ErmittleWert<short>(datensatz, "kjkm_ust_id"),
                kjkm_bonnr = _ErmittleWert<string>(datensatz, "kjkm_bonnr"),
                kjkm_kasse_id = _ErmittleWert<string>(datensatz, "kjkm_kasse_id"),
                kjkm_betrag_brutto = _ErmittleWert<decimal?>(datensatz, "kjkm_betrag_brutto"),
                kjkm_betrag_netto = _ErmittleWert<decimal?>(datensatz, "kjkm_betrag_netto"),
                kjkm_betrag_ust = _ErmittleWert<decimal?>(datensatz, "kjkm_betrag_ust"),
                kjkm_anlagedatum = _ErmittleWert<DateTime>(datensatz, "kjkm_anlagedatum"),
                kjkm_pruefsumme = _ErmittleWert<string>(datensatz, "kjkm_pruefsumme"),
                kjkm_vergleich = _ErmittleWert<string>(datensatz, "kjkm_vergleich"),
                kjkm_abweichung = _ErmittleWert<bool>(datensatz, "kjkm_abweichung"),
                Status = ElementStatus.Unveraendert
            };
            return Datensatz;
        }

        /// <summary>
        /// All fifteen parameters, shared by _SqlInsert (as VALUES) and _SqlUpdate (nine SET values
        /// plus six key conditions).
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Kjkm element)
        {
            IDataParameter[] coll = {
Abfragen.ErzeugeParameter("@KjkmMandant", element.kjkm_mandant),
Abfragen.ErzeugeParameter("@KjkmKeyFili", element.kjkm_key_fili),
Abfragen.ErzeugeParameter("@KjkmKasse", element.kjkm_kasse),
Abfragen.ErzeugeParameter("@KjkmKeyKast", element.kjkm_key_kast),
Abfragen.ErzeugeParameter("@KjkmLfdnr", element.kjkm_lfdnr),
Abfragen.ErzeugeParameter("@KjkmUstId", element.kjkm_ust_id),
Abfragen.ErzeugeParameter("@KjkmBonnr", element.kjkm_bonnr),
Abfragen.ErzeugeParameter("@KjkmKasseId", element.kjkm_kasse_id),
Abfragen.ErzeugeParameter("@KjkmBetragBrutto", element.kjkm_betrag_brutto),
Abfragen.ErzeugeParameter("@KjkmBetragNetto", element.kjkm_betrag_netto),
Abfragen.ErzeugeParameter("@KjkmBetragUst", element.kjkm_betrag_ust),
Abfragen.ErzeugeParameter("@KjkmAnlagedatum", element.kjkm_anlagedatum),
Abfragen.ErzeugeParameter("@KjkmPruefsumme", element.kjkm_pruefsumme),
Abfragen.ErzeugeParameter("@KjkmVergleich", element.kjkm_vergleich),
Abfragen.ErzeugeParameter("@KjkmAbweichung", element.kjkm_abweichung)
            };
            return coll;
        }   

        /// <summary>
        /// Six key parameters, matching the WHERE clause of _SqlDelete and _SqlSelectEinen.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Kjkm element)
        {
            IDataParameter[] coll = {
Abfragen.ErzeugeParameter("@KjkmMandant", element.kjkm_mandant),
Abfragen.ErzeugeParameter("@KjkmKeyFili", element.kjkm_key_fili),
Abfragen.ErzeugeParameter("@KjkmKasse", element.kjkm_kasse),
Abfragen.ErzeugeParameter("@KjkmKeyKast", element.kjkm_key_kast),
Abfragen.ErzeugeParameter("@KjkmLfdnr", element.kjkm_lfdnr),
Abfragen.ErzeugeParameter("@KjkmUstId", element.kjkm_ust_id)
            };
            return coll;
        }

        /// <summary>
        /// Replaces rather than appends: afterwards AktuelleFehlermeldungen holds only what
        /// KjkmPruefung reports for this element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Kjkm element)
        {
            AktuelleFehlermeldungen = new KjkmPruefung().Pruefe(element);
        }
    }
}
