using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Diese Klasse ist verantwortlich das mapping vom db auf ganze datenobjekte und umgekehrt durchzuführen.
    /// </summary>
    public class KabsMapper : DatenMapper<Kabs>, IKabsMapper
    {
        #region Felder

        /// <summary>
        /// Für eine Instanz von KabsMapper die Option für Dezimaltrennzeichen
        /// </summary>
        private const short _OptionDezimaltrennzeichen = 2004;

        /// <summary>
        /// Für eine Instanz von KabsMapper das Standard-Dezimaltrennzeichen
        /// </summary>
        private const string _DefaultDezimaltrennzeichen = ",";

        /// <summary>
        /// Hält die Information, ob in die Trefferliste eventuell Elementpositionen her eingefügt werden muss.
        /// </summary>
        private bool _HoleMitVerkaufsdaten;

        private string _SqlSelectAlleMitVerkaufdaten;
        private string _SqlSelectAlleMonatsbelege;
        private string _SqlUpdateKennzeichenQuartalssicherung;
        private string _SqlSelectDezimaltrennzeichen;
        #endregion

        #region Funktionen

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * FROM dbo.kabs";
            // The null-valued position columns give this query the same column set as
            // _SqlSelectAlleMitVerkaufdaten.
            _SqlSelectAlle = @"
SELECT kabs.*, ArtikelNummer = null, Modell = null, Bestellnummer = null, Groesse = null, Menge = null
 FROM dbo.kabs 
<<PlatzhalterWhere>>";
            // The LEFT JOIN repeats each kabs row once for every matching kdep row. Where no kdep
            // row matches, it yields a single row with NULL position columns. The ORDER BY keeps
            // the rows of one record together and delivers positions by kdep_bonpos, which is the
            // order they are added in.
            _SqlSelectAlleMitVerkaufdaten = @"
SELECT kabs.*, ArtikelNummer = kdep_anr, Modell = kdep_modell, Bestellnummer = kdep_lianr, Groesse = kdep_groesse, Menge = kdep_menge
 FROM dbo.kabs
 LEFT JOIN dbo.kdep ON kdep_mandant = kabs_mandant 
                   AND kdep_key_fili = kabs_key_fili 
                   AND kdep_kasse = kabs_kasse 
                   AND kdep_key_kast = kabs_key_kast 
                   AND kdep_bonnr = kabs_bonnr
                   AND kdep_id = kabs_id
<<PlatzhalterWhere>>
ORDER BY kabs_mandant, kabs_key_fili, kabs_kasse, kabs_key_kast, kabs_bonnr, kabs_id, kdep_bonpos";
            // TOP 1 with kabs_id DESC returns at most one row. Taking the first kabs_mandant,
            // kabs_key_fili, kabs_kasse and kabs_key_kast group in sort order, it is the row with
            // the highest kabs_id.
            _SqlSelectAlleMonatsbelege = @"
SELECT TOP 1 kabs.*, ArtikelNummer = null, Modell = null, Bestellnummer = null, Groesse = null, Menge = null
 FROM dbo.kabs 
<<PlatzhalterWhere>>
ORDER BY kabs_mandant, kabs_key_fili, kabs_kasse, kabs_key_kast, kabs_id DESC";
            // This only updates and never inserts. If the Mandant has no opti row for option 2003,
            // zero rows are affected.
            _SqlUpdateKennzeichenQuartalssicherung = @"
UPDATE dbo.opti SET opti_wert = @P1, opti_editor = 0, opti_editdat = GETDATE() WHERE opti_mandant = @P2 AND opti_option = 2003";
            // TOP 1 with ORDER BY opti_mandant, opti_pcname picks one row when several match.
            // Among rows for the same Mandant the lowest opti_pcname wins, and SQL Server sorts
            // NULL before any text.
            _SqlSelectDezimaltrennzeichen = @"
SELECT TOP 1 * FROM dbo.opti
<<PlatzhalterWhere>>
ORDER BY opti_mandant, opti_pcname";
        }

        /// <summary>
        /// Aktualisiert den Wert des Kennzeichens in der Option 2003 für die Quartalssicherung
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="mandant"></param>
        /// <param name="kennzeichen"></param>
        /// <returns></returns>
        public FehlerObjekt AktualisiereKennzeichenFuerQuartalssicherung(ServerParameter serverParameter, byte mandant, string kennzeichen)
        {
            var parameter = _ParameterFuerUpdateKennzeichenQuartalssicherung(mandant, kennzeichen);
            int anzahlUpdates = Abfragen.FuehreStatementAus(serverParameter, _SqlUpdateKennzeichenQuartalssicherung, parameter, CommandType.Text);
            // Zero affected rows is reported as an error object, not as an exception. Database
            // errors still propagate as exceptions from FuehreStatementAus.
            if (anzahlUpdates <= 0)
            {
                return new FehlerObjekt("Fehler beim Aktualisieren des Kennzeichens fuer die Quartalssicherung - Option 2003");
            }

            return new FehlerObjekt();
        }

        private IDataParameter[] _ParameterFuerUpdateKennzeichenQuartalssicherung(byte mandant, string kennzeichen)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@P1", kennzeichen),
                Abfragen.ErzeugeParameter("@P2", mandant)
            };
        }

        /// <summary>
        /// Ermittelt das in Option 2004 eingestellte Dezimaltrennzeichen für DSFinV-K-TSE exports
        /// </summary>
        /// <param name="serverParameter">Globale Server Parameter</param>
        /// <param name="mandant">Mandantennummer</param>
        /// <returns>Ermittelt das Dezimaltrennzeichen aus optin 2004</returns>
        public string ErmittleDezimaltrennzeichen(ServerParameter serverParameter, byte mandant)
        {
            // The flag is instance state that _FuelleErgebnisliste reads for every row. It is
            // cleared here so that a value left over from an earlier
            // HoleAlleFuerFilterMitVerkaufsdaten call does not switch this read into grouping
            // mode.
            _HoleMitVerkaufsdaten = false;
            var filterListe = _ErstelleFilterFuerDezimaltrennzeichen(mandant);
            var optionEintrag = _HoleAlleFuerFilter(serverParameter, filterListe, _SqlSelectDezimaltrennzeichen).FirstOrDefault();
            // Falls back to "," when no option row exists or its value is null or empty.
            if (optionEintrag == null || string.IsNullOrEmpty(optionEintrag.kabs_belegzeile))
            {
                return _DefaultDezimaltrennzeichen;
            }

            return optionEintrag.kabs_belegzeile;
        }

        /// <summary>
        /// These criteria target opti columns even though the mapper handles Kabs. Together they
        /// select option 2004 for the given Mandant.
        /// </summary>
        private List<Filterkriterium> _ErstelleFilterFuerDezimaltrennzeichen(byte mandant)
        {
            var filter = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Opti>(Filtertyp.Keiner, Operator.Gleich, o => o.opti_mandant, mandant),
                Filterkriterium.FilterkriteriumFuer<Opti>(Filtertyp.Keiner, Operator.Gleich, o => o.opti_option, _OptionDezimaltrennzeichen),
            };
            return filter;
        }

        /// <summary>
        /// opti_wert is carried in kabs_belegzeile so the Kabs-based read path can return an option
        /// value, and ErmittleDezimaltrennzeichen reads it back from that field. A null or empty
        /// opti_wert leaves the element unchanged, so the caller then falls back to the default
        /// separator.
        /// </summary>
        protected override Kabs _AktualisiereDatenobjektAus(IDataRecord datensatz, Kabs element)
        {
            var dezimaltrennzeichenAusOption = _ErmittleWert<string>(datensatz, "opti_wert");
            if (string.IsNullOrEmpty(dezimaltrennzeichenAusOption))
            {
                return element;
            }
            element.kabs_belegzeile = dezimaltrennzeichenAusOption;
            return element;
        }

        /// <summary>
        /// Holt den letzten Monatsbeleg für die Filterkriterien
        /// </summary>
        /// <param name="serverParameter">Globale Server Parameter.</param>
        /// <param name="filterkriterien">Filterkriterien</param>
        /// <returns>Liste der Monatsbelege aus der Datenbank.</returns>
        public ObservableCollection<Kabs> HoleAlleMonatsbelegeFuer(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectAlleMonatsbelege);
        }

        /// <summary>
        /// Holt alle Elemente für den filter von der Datenbank.
        /// </summary>
        /// <remarks>Überschrieben, um evtl. gesetztes Flag, zurück zu setzen.</remarks>
        /// <param name="serverParameter">Globale Server Parameter.</param>
        /// <param name="filterkriterien">Die zu suchenden Elemente.</param>
        /// <returns>Liste der Kabs aus der Datenbank.</returns>
        public override ObservableCollection<Kabs> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            _HoleMitVerkaufsdaten = false;
            return base.HoleAlleFuerFilter(serverParameter, filterkriterien);
        }

        /// <summary>
        /// Holt alle Hauptdatensätze für den Datenbankfilter inklusive der dazugehörigen Verkaufsdaten.
        /// </summary>
        /// <param name="serverParameter">Globale Server Parameter.</param>
        /// <param name="filterkriterien">Die zu suchenden Elemente.</param>
        /// <returns>Liste der Kabs aus der Datenbank.</returns>
        public ObservableCollection<Kabs> HoleAlleFuerFilterMitVerkaufsdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            // The flag must be set before the query runs, because _FuelleErgebnisliste decides per
            // row whether to group.
            _HoleMitVerkaufsdaten = true;
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectAlleMitVerkaufdaten);
        }

        /// <summary>
        /// Füllt die Ergebnisliste auf.
        /// </summary>
        /// <param name="reader">Object mit dem die Daten geholt werden können.</param>
        /// <param name="ergebnisliste">Datenstruktur mit der Kabs's</param>
        protected override void _LiesDatenInListeAus(IDataReader reader, IList<Kabs> ergebnisliste)
        {
            while (reader.Read())
            {
                _FuelleErgebnisliste(reader, ergebnisliste);
            }
        }

        /// <summary>
        /// Erzeugt aus dem aktuellen Datensatz das Datenobjekt und fügt es entweder der Liste hinzu
        /// oder schaut, ob es schon in der Liste vorhanden ist und fügt dann die Position hinzu.
        /// </summary>
        /// <param name="datensatz">Datenbankmapping</param>
        /// <param name="ergebnisliste">Ergebnisliste mit den bisher gefundenen Ergebnissen</param>
        private void _FuelleErgebnisliste(IDataRecord datensatz, IList<Kabs> ergebnisliste)
        {
            var element = ErzeugeUndAktualisiereDatenObjektAus(datensatz);
            if (_HoleMitVerkaufsdaten)
            {
                _FuegeElementOderPositionHinzu(datensatz, ergebnisliste, element);
            }
            else
            {
                _FuegeElementHinzu(ergebnisliste, element);
            }
        }

        /// <summary>
        /// Sucht das Element in der Ergebnisliste um dann entweder in der Ergebnisliste das Element hinzuzufügen und eine Position zu erzeugen, oder nur die Position zu erzeugen.
        /// </summary>
        /// <param name="datensatz">Datenbankmapping</param>
        /// <param name="ergebnisliste">Ergebnisliste mit den bisher gefundenen Ergebnissen</param>
        /// <param name="element">KABS mit den Daten für die postion des Verkaufs</param>
        private void _FuegeElementOderPositionHinzu(IDataRecord datensatz, IList<Kabs> ergebnisliste, Kabs element)
        {
            // Example: a receipt with three kdep rows arrives as three reader rows. The first row
            // adds the Kabs, and each of the three adds a position, giving one Kabs with three
            // Positionen.
            var gespeichertesElement = _SucheElementInDerErgebnisliste(ergebnisliste, element);
            if (gespeichertesElement == null)
            {
                _FuegeElementHinzu(ergebnisliste, element);
                gespeichertesElement = element;
            }
            // If no kdep row was joined, the element stays in the list without a position, so its
            // Positionen can remain null.
            if (datensatz["Artikelnummer"] is System.DBNull) return;
            _FuegePositionHinzu(datensatz, gespeichertesElement);
        }

        /// <summary>
        /// Sucht ein Element in der Ergebnisliste
        /// </summary>
        /// <param name="ergebnisliste">Die Ergebnisliste in denen der Kabs gesucht wird</param>
        /// <param name="element">Das neu erzeugte Element mit dessen Werten nach dem alten gesucht wird</param>
        /// <returns>Das Kabs-Element oder null, wenn es nicht in der Ergebnisliste existiert</returns>
        private Kabs _SucheElementInDerErgebnisliste(IEnumerable<Kabs> ergebnisliste, Kabs element)
        {
            // This compares the same six key columns used in the LEFT JOIN and in _SqlDelete.
            // Because the whole list is searched, grouping does not depend on the row order.
            return ergebnisliste.FirstOrDefault(x => x.kabs_mandant.Equals(element.kabs_mandant) &&
                                                   x.kabs_key_fili.Equals(element.kabs_key_fili) &&
                                                   x.kabs_kasse.Equals(element.kabs_kasse) &&
                                                   x.kabs_key_kast.Equals(element.kabs_key_kast) &&
                                                   x.kabs_bonnr.Equals(element.kabs_bonnr) &&
                                                   x.kabs_id.Equals(element.kabs_id));
        }

        private void _FuegePositionHinzu(IDataRecord datensatz, Kabs bestehendesElement)
        {
            if (bestehendesElement.Positionen == null)
            {
                bestehendesElement.Positionen = new List<KabsPosition>();
            }
            bestehendesElement.Positionen.Add(_ErzeugePositionAus(datensatz));
        }

        private KabsPosition _ErzeugePositionAus(IDataRecord datensatz)
        {
            return new KabsPosition
            {
                Artikelnummer = _ErmittleWert<string>(datensatz, "Artikelnummer"),
                Modell = _ErmittleWert<string>(datensatz, "Modell"),
                Bestellnummer = _ErmittleWert<string>(datensatz, "Bestellnummer"),
                Groesse = _ErmittleWert<string>(datensatz, "Groesse"),
                Menge = _ErmittleWert<int>(datensatz, "Menge"),
            };
        }

        private void _FuegeElementHinzu(IList<Kabs> ergebnisliste, Kabs element)
        {
            ergebnisliste.Add(element);
        }

        #endregion

        #region Sql
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.kabs WHERE kabs_mandant = @Mandant";
            _SqlSelectEinen = @"SELECT * FROM kabs WHERE kabs_mandant = @KabsMandant   AND kabs_key_fili = @KabsKeyFili   AND kabs_kasse = @KabsKasse   AND kabs_key_kast = @KabsKeyKast   AND kabs_bonnr = @KabsBonnr   AND kabs_id = @KabsId";
            _SqlDelete = @"DELETE FROM kabs WHERE kabs_mandant = @KabsMandant   AND kabs_key_fili = @KabsKeyFili   AND kabs_kasse = @KabsKasse   AND kabs_key_kast = @KabsKeyKast   AND kabs_bonnr = @KabsBonnr   AND kabs_id = @KabsId";
            _SqlUpdate = @" UPDATE kabs    SET kabs_karte = @KabsKarte,        kabs_umsatzzaehler = @KabsUmsatzzaehler,        kabs_belegzeile = @KabsBelegzeile,        kabs_signatur = @KabsSignatur,        kabs_anlagedatum = @KabsAnlagedatum,        kabs_storniert = @KabsStorniert,        kabs_typ = @KabsTyp WHERE kabs_mandant = @KabsMandant   AND kabs_key_fili = @KabsKeyFili   AND kabs_kasse = @KabsKasse   AND kabs_key_kast = @KabsKeyKast   AND kabs_bonnr = @KabsBonnr   AND kabs_id = @KabsId";
            _SqlInsert = @"INSERT kabs (kabs_mandant, kabs_key_fili, kabs_kasse, kabs_key_kast,   kabs_bonnr, kabs_id, kabs_karte, kabs_umsatzzaehler,   kabs_belegzeile, kabs_signatur, kabs_anlagedatum, kabs_storniert,   kabs_typ) VALUES (@KabsMandant, @KabsKeyFili, @KabsKasse, @KabsKeyKast,   @KabsBonnr, @KabsId, @KabsKarte, @KabsUmsatzzaehler,   @KabsBelegzeile, @KabsSignatur, @KabsAnlagedatum, @KabsStorniert,   @KabsTyp)";
            _SqlDeleteFuerFilter = "DELETE FROM kabs WHERE kabs_mandant = @Mandant";
        }

        /// <summary>
        /// Only mandant, kasse and bonnr must be positive. kabs_key_fili, kabs_key_kast and kabs_id
        /// are not checked. Mandant and kasse are bytes, so for them the test rejects only 0.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kabs element)
        {
            if (element.kabs_mandant <= 0 || element.kabs_kasse <= 0 || element.kabs_bonnr <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Each _ErmittleWert type must match the column type. Status is set to Unveraendert so
        /// that a freshly read record does not count as pending a save.
        /// </summary>
        public override Kabs ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
         var datenobjekt = new Kabs
         {
           kabs_mandant = _ErmittleWert<byte>(datensatz, "kabs_mandant"),
           kabs_key_fili = _ErmittleWert<int>(datensatz, "kabs_key_fili"),
           kabs_kasse = _ErmittleWert<byte>(datensatz, "kabs_kasse"),
           kabs_key_kast = _ErmittleWert<int>(datensatz, "kabs_key_kast"),
           kabs_bonnr = _ErmittleWert<int>(datensatz, "kabs_bonnr"),
           kabs_id = _ErmittleWert<int>(datensatz, "kabs_id"),
           kabs_karte = _ErmittleWert<int>(datensatz, "kabs_karte"),
           kabs_umsatzzaehler = _ErmittleWert<string>(datensatz, "kabs_umsatzzaehler"),
           kabs_belegzeile = _ErmittleWert<string>(datensatz, "kabs_belegzeile"),
           kabs_signatur = _ErmittleWert<string>(datensatz, "kabs_signatur"),
           kabs_anlagedatum = _ErmittleWert<System.DateTime>(datensatz, "kabs_anlagedatum"),
           kabs_storniert = _ErmittleWert<bool>(datensatz, "kabs_storniert"),
           kabs_typ = _ErmittleWert<string>(datensatz, "kabs_typ"),
           Status = ElementStatus.Unveraendert
         };
         return datenobjekt;
        }

        /// <summary>
        /// The same list feeds _SqlInsert and _SqlUpdate, so it must cover every placeholder of
        /// both statements. A missing or misspelled name fails at execution, not at compile time.
        /// </summary>
        protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kabs element)
        {
         return new IDataParameter[]{
         Abfragen.ErzeugeParameter("@KabsMandant", element.kabs_mandant),
         Abfragen.ErzeugeParameter("@KabsKeyFili", element.kabs_key_fili),
         Abfragen.ErzeugeParameter("@KabsKasse", element.kabs_kasse),
         Abfragen.ErzeugeParameter("@KabsKeyKast", element.kabs_key_kast),
         Abfragen.ErzeugeParameter("@KabsBonnr", element.kabs_bonnr),
         Abfragen.ErzeugeParameter("@KabsId", element.kabs_id),
         Abfragen.ErzeugeParameter("@KabsKarte", element.kabs_karte),
         Abfragen.ErzeugeParameter("@KabsUmsatzzaehler", element.kabs_umsatzzaehler),
         Abfragen.ErzeugeParameter("@KabsBelegzeile", element.kabs_belegzeile),
         Abfragen.ErzeugeParameter("@KabsSignatur", element.kabs_signatur),
         Abfragen.ErzeugeParameter("@KabsAnlagedatum", element.kabs_anlagedatum),
         Abfragen.ErzeugeParameter("@KabsStorniert", element.kabs_storniert),
         Abfragen.ErzeugeParameter("@KabsTyp", element.kabs_typ)
         };
        }

        /// <summary>
        /// These are exactly the six key columns used by _SqlDelete and _SqlSelectEinen. They have
        /// to change together with those statements.
        /// </summary>
        protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kabs element)
        {
         return new IDataParameter[]{
         Abfragen.ErzeugeParameter("@KabsMandant", element.kabs_mandant),
         Abfragen.ErzeugeParameter("@KabsKeyFili", element.kabs_key_fili),
         Abfragen.ErzeugeParameter("@KabsKasse", element.kabs_kasse),
         Abfragen.ErzeugeParameter("@KabsKeyKast", element.kabs_key_kast),
         Abfragen.ErzeugeParameter("@KabsBonnr", element.kabs_bonnr),
         Abfragen.ErzeugeParameter("@KabsId", element.kabs_id)
         };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Kabs element)
        {
         AktuelleFehlermeldungen = (new KabsPruefung()).Pruefe(element);
        }
        #endregion
    }
}
