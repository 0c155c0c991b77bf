/*
 * Maps rows of the kajo table to Kajo objects and back by supplying the SQL texts, parameter
 * arrays, key check and validation hook that the DatenMapper base class works with. The two
 * _Definiere... overrides fill the statement fields, and the parameter builders bind a Kajo's
 * values to the placeholders in those statements. ErzeugeDatenObjektAus turns one record into a
 * Kajo. Every single-row statement finds its row by the same eight columns, Id, Mandant, KeyFili,
 * Kasse, KeyKast, LfdNr, BonPos and Kennzeichen, so all eight key fields of a Kajo must be set
 * before an update, delete or lookup. SpeichereAbweichungFuer is an extra path that writes only
 * the Abweichung flag and returns whatever AktuelleFehlermeldungen holds afterwards; KajoPruefung
 * supplies the validation.
 */
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.Kasse;
using ElvoNex.Kasse;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Table-specific part of the mapper: the persistence mechanics come from
    /// DatenMapper&lt;Kajo&gt;, while this class adds the kajo SQL, the key check, the
    /// row-to-object mapping, the parameter arrays and the public SpeichereAbweichungFuer.
    /// </summary>
    public class KajoMapper : DatenMapper<Kajo>, IKajoMapper
    {
        #region alle von DatenMapper vorgegebenen abstrakten Methoden

        /// <summary>
        /// Sets the statement texts beyond the generated set. It assigns _SqlSelectAlle, and so
        /// does _DefiniereGenerierteSqlStatements, so the text in effect is whichever of the two
        /// assignments runs last; a change made to one of them can be overwritten by the other.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Selects all columns with no filter and no ordering.
            _SqlSelectKurzliste = "SELECT * FROM dbo.kajo ";
            // The <<PlatzhalterWhere>> token is not valid SQL, so it has to be replaced, either
            // with a filter or with nothing, before this text is executed; the result is sorted by
            // id.
            _SqlSelectAlle = "\r\nSELECT * FROM dbo.kajo \r\n <<PlatzhalterWhere>>\r\n ORDER BY id";
            // Changes only the Abweichung column. @P1 carries the new value and @P2 to @P9 carry
            // the eight key columns in WHERE order, and the parameter array in
            // SpeichereAbweichungFuer follows this numbering.
            _SqlUpdateAbweichung = " UPDATE kajo    SET Abweichung = @P1 WHERE Id = @P2   AND Mandant = @P3   AND KeyFili = @P4   AND Kasse = @P5   AND KeyKast = @P6   AND LfdNr = @P7   AND BonPos = @P8   AND Kennzeichen = @P9";

        }

        /// <summary>
        /// Null until _DefiniereZusaetzlicheSqlStatements has run, and SpeichereAbweichungFuer
        /// passes it on without checking it.
        /// </summary>
        private string _SqlUpdateAbweichung;

        /// <summary>
        /// Writes the Abweichung flag of one existing row, found by the bon's eight key fields, and
        /// leaves all other columns untouched. If no row matches, the UPDATE changes nothing;
        /// whether that gets reported is up to _FuehreSqlStatementAus.
        /// </summary>
        public FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kajo bon)
        {
            // Each entry must carry the placeholder that its column uses in _SqlUpdateAbweichung.
            // For example, bon.lfdnr belongs to @P7 because the statement reads LfdNr = @P7, and
            // @P1 is reserved for the flag itself.
            IDataParameter[] parameter =
            {
                Abfragen.ErzeugeParameter("@P1", bon.abweichung),
                Abfragen.ErzeugeParameter("@P2", bon.id),
                Abfragen.ErzeugeParameter("@P3", bon.mandant),
                Abfragen.ErzeugeParameter("@P4", bon.keyfili),
                Abfragen.ErzeugeParameter("@P5", bon.kasse),
                Abfragen.ErzeugeParameter("@P6", bon.keykast),
                Abfragen.ErzeugeParameter("@P7", bon.lfdnr),
                Abfragen.ErzeugeParameter("@P8", bon.bonpos),
                Abfragen.ErzeugeParameter("@P9", bon.kennzeichen)
            };

            // Runs the update directly: this method calls neither _PruefeSchluesselFelder nor
            // KajoPruefung, so the bon goes out exactly as passed in.
            _FuehreSqlStatementAus(serverParameter, parameter, _SqlUpdateAbweichung);
            
            // Callers never receive null. When AktuelleFehlermeldungen is unset, a freshly
            // constructed FehlerObjekt is returned, so the result can be inspected without a null
            // check.
            return AktuelleFehlermeldungen ?? new FehlerObjekt();
        }

        /// <summary>
        /// Defines the standard statements. The placeholder names used here must match the arrays
        /// built by the two parameter-list methods further down, and the single-row statements all
        /// share the same eight-column key.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Unfiltered and unordered, unlike the version with the where-placeholder in
            // _DefiniereZusaetzlicheSqlStatements; which of the two texts is in effect depends on
            // the order in which the two methods run.
            _SqlSelectAlle = "SELECT * FROM dbo.kajo ";
            // Uses the same @Id to @Kennzeichen names as _SqlDelete, so the array from
            // _ErstelleParameterListeFuerLoeschung fits both statements.
            _SqlSelectEinen = "SELECT * FROM kajo WHERE Id = @Id   AND Mandant = @Mandant   AND KeyFili = @KeyFili   AND Kasse = @Kasse   AND KeyKast = @KeyKast   AND LfdNr = @LfdNr   AND BonPos = @BonPos   AND Kennzeichen = @Kennzeichen";
            // Removes at most the one row matching all eight key values; a mismatch in any of
            // them, including Kennzeichen, deletes nothing.
            _SqlDelete = "DELETE FROM kajo WHERE Id = @Id   AND Mandant = @Mandant   AND KeyFili = @KeyFili   AND Kasse = @Kasse   AND KeyKast = @KeyKast   AND LfdNr = @LfdNr   AND BonPos = @BonPos   AND Kennzeichen = @Kennzeichen";
            // Only PruefSumme, Vergleich and Abweichung get written; every other column of a saved
            // Kajo keeps its stored value. @P1 to @P3 are the SET values and @P4 to @P11 are the
            // key, matching the order of _ErstelleParameterListeFuerSpeicherung.
            _SqlUpdate = " UPDATE kajo    SET PruefSumme = @P1,        Vergleich = @P2,        Abweichung = @P3 WHERE Id = @P4   AND Mandant = @P5   AND KeyFili = @P6   AND Kasse = @P7   AND KeyKast = @P8   AND LfdNr = @P9   AND BonPos = @P10   AND Kennzeichen = @P11";
            // SQL pairs the column list with the VALUES list by position, so a new column must go
            // in at the same position in both lists, and each @Name placeholder needs a bound
            // parameter of that name when the insert runs.
            _SqlInsert = "INSERT kajo (Id, Mandant, KeyFili, Filiale,   Kasse, KeyKast, LfdNr, BonPos,   BonNr, Kennzeichen, Datum, Bonart,   Positionen, Zahlungspos, Schulungsmodus, BonStatus,   PosStatus, Bonendsumme, BonRabatt, Redgru,   PosArt, ArtikelNummer, Menge, VkSoll,   VkAkt, VkIst, PosRabatt, VkAktGesamt,   VkIstGesamt, Zahlungsart, ZahlBetrag, ZahlWaehrung,   ZahlKurs, ZahlWaehrungBetrag, Bemerkung, ArtikelVerkaufMenge,   ArtikelVerkaufWert, FurniturVerkaufMenge, FurniturVerkaufWert, ArtikelRuecknahmeMenge,   ArtikelRuecknahmeWert, FurniturRuecknahmeMenge, FurniturRuecknahmeWert, UmsatzMenge,   UmsatzWert, RundungsDifferenz, RundungsDifferenzMwSt, GutschriftenPlusMenge,   GutschriftenPlusWert, GutscheinPlusMenge, GutscheinPlusWert, AnzahlungPlusMenge,   AnzahlungPlusWert, GutschriftenMinusMenge, GutschriftenMinusWert, GutscheinMinusMenge,   GutscheinMinusWert, AnzahlungMinusMenge, AnzahlungMinusWert, BonRabattMenge,   BonRabattWert, GesamtUmsatz, KartengutschriftMenge, KartengutschriftWert,   KartenzahlungMenge, KartenzahlungWert, LastschriftMenge, LastschriftWert,   UeberweisungMenge, UeberweisungWert, Frei1Menge, Frei1Wert,   Frei2Menge, Frei2Wert, Frei3Menge, Frei3Wert,   Frei4Menge, Frei4Wert, BarUmsatz, BarEinlageMenge,   BarEinlage, BarEinlageWaehrung, BarEntnahmeMenge, BarEntnahme,   BarEntnahmeWaehrung, AusgabenMenge, AusgabenWert, BisherPlusDifferenzMenge,   BisherPlusDifferenz, BisherPlusDifferenzWaehrung, BisherMinusDifferenzMenge, BisherMinusDifferenz,   BisherMinusDifferenzWaehrung, PlusKassenDifferenzMenge, PlusKassenDifferenz, PlusKassenDifferenzWaehrung,   MinusKassenDifferenzMenge, MinusKassenDifferenz, MinusKassenDifferenzWaehrung, ZaehlungMenge,   ZaehlungEinheit, ZaehlungWert, BarZaehlung, BarSollbestand,   BarDifferenz, BargeldMenge, BargeldWert, RueckgeldMenge,   RueckgeldWert, Bewegung, AbschlussEntnahmeMenge, AbschlussEntnahme,   AbschlussEntnahmeWaehrung, Waehrung, WaehrungBetrag, Startgeld,   BonStornoMenge, BonStornoWert, PosStornoMenge, PosStornoWert,   ZahlungStornoMenge, ZahlungStornoWert, PosRabattMenge, PosRabattWert,   MwStSatz, MwStPlus, MwStMinus, Groesse, Details, VkIstGesamtNetto, PruefSumme,  Vergleich, BonText, VersionKasse, VersionTools, Abweichung,   Gtin, ArtikelText, Warengruppe, WarengruppenBez,   KassenID, UstId, TseID, TseTaNr,   TseTaStart, TseTaEnde, TseTaVorgangsart, TseTaSignaturzaehler,   TseTaSignatur, TseTaFehler, TseTaVorgangsdaten, VkSollNetto,   PosRabattNetto, VkAktNetto, ZahlungsartTyp, BasisPreis,   BasisPreisNetto, GvTyp, VkAktGesamtNetto)  VALUES (@Id, @Mandant, @KeyFili, @Filiale,   @Kasse, @KeyKast, @LfdNr, @BonPos,   @BonNr, @Kennzeichen, @Datum, @Bonart,   @Positionen, @Zahlungspos, @Schulungsmodus, @BonStatus,   @PosStatus, @Bonendsumme, @BonRabatt, @Redgru,   @PosArt, @ArtikelNummer, @Menge, @VkSoll,   @VkAkt, @VkIst, @PosRabatt, @VkAktGesamt,   @VkIstGesamt, @Zahlungsart, @ZahlBetrag, @ZahlWaehrung,   @ZahlKurs, @ZahlWaehrungBetrag, @Bemerkung, @ArtikelVerkaufMenge,   @ArtikelVerkaufWert, @FurniturVerkaufMenge, @FurniturVerkaufWert, @ArtikelRuecknahmeMenge,   @ArtikelRuecknahmeWert, @FurniturRuecknahmeMenge, @FurniturRuecknahmeWert, @UmsatzMenge,   @UmsatzWert, @RundungsDifferenz, @RundungsDifferenzMwSt, @GutschriftenPlusMenge,   @GutschriftenPlusWert, @GutscheinPlusMenge, @GutscheinPlusWert, @AnzahlungPlusMenge,   @AnzahlungPlusWert, @GutschriftenMinusMenge, @GutschriftenMinusWert, @GutscheinMinusMenge,   @GutscheinMinusWert, @AnzahlungMinusMenge, @AnzahlungMinusWert, @BonRabattMenge,   @BonRabattWert, @GesamtUmsatz, @KartengutschriftMenge, @KartengutschriftWert,   @KartenzahlungMenge, @KartenzahlungWert, @LastschriftMenge, @LastschriftWert,   @UeberweisungMenge, @UeberweisungWert, @Frei1Menge, @Frei1Wert,   @Frei2Menge, @Frei2Wert, @Frei3Menge, @Frei3Wert,   @Frei4Menge, @Frei4Wert, @BarUmsatz, @BarEinlageMenge,   @BarEinlage, @BarEinlageWaehrung, @BarEntnahmeMenge, @BarEntnahme,   @BarEntnahmeWaehrung, @AusgabenMenge, @AusgabenWert, @BisherPlusDifferenzMenge,   @BisherPlusDifferenz, @BisherPlusDifferenzWaehrung, @BisherMinusDifferenzMenge, @BisherMinusDifferenz,   @BisherMinusDifferenzWaehrung, @PlusKassenDifferenzMenge, @PlusKassenDifferenz, @PlusKassenDifferenzWaehrung,   @MinusKassenDifferenzMenge, @MinusKassenDifferenz, @MinusKassenDifferenzWaehrung, @ZaehlungMenge,   @ZaehlungEinheit, @ZaehlungWert, @BarZaehlung, @BarSollbestand,   @BarDifferenz, @BargeldMenge, @BargeldWert, @RueckgeldMenge,   @RueckgeldWert, @Bewegung, @AbschlussEntnahmeMenge, @AbschlussEntnahme,   @AbschlussEntnahmeWaehrung, @Waehrung, @WaehrungBetrag, @Startgeld,   @BonStornoMenge, @BonStornoWert, @PosStornoMenge, @PosStornoWert,   @ZahlungStornoMenge, @ZahlungStornoWert, @PosRabattMenge, @PosRabattWert,   @MwStSatz, @MwStPlus, @MwStMinus, @Groesse, @Details, @VkIstGesamtNetto, @PruefSumme,   @Vergleich, @BonText, @Versionkasse, @Versiontools, @Abweichung,   @Gtin, @ArtikelText, @Warengruppe, @WarengruppenBez,   @KassenID, @UstId, @TseID, @TseTaNr,   @TseTaStart, @TseTaEnde, @TseTaVorgangsart, @TseTaSignaturzaehler,   @TseTaSignatur, @TseTaFehler, @TseTaVorgangsdaten, @VkSollNetto,   @PosRabattNetto, @VkAktNetto, @ZahlungsartTyp, @BasisPreis,   @BasisPreisNetto, @GvTyp, @VkAktGesamtNetto)";
            // Carries no WHERE clause of its own. Run unchanged, it would delete every row of
            // kajo, so any restriction must be appended to this text.
            _SqlDeleteFuerFilter = "DELETE FROM kajo ";
        }

        /// <summary>
        /// Checks only Id; the other seven key columns get no check here.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kajo element)
        {
            // Rejects zero and negative values: an id of 0 or -5 throws, while an id of 1 passes.
            if (element.id <= 0)
            {
                // Thrown without a message or parameter name, so callers can tell the failure only
                // by the exception type.
                throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Builds one Kajo from the current record by reading each column by name with
        /// _ErmittleWert&lt;T&gt;. Every column name must exist in the result set, and each type
        /// argument must fit the column's stored type; for example, Mandant and Kasse are read as
        /// byte, Positionen and UstId as short, and Abweichung as bool.
        /// </summary>
        public override Kajo ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Status is set to Unveraendert, so a freshly loaded object starts out marked as
            // unchanged rather than new or modified.
            return new Kajo
            {
                id = _ErmittleWert<int>(datensatz, "Id"),
                mandant= _ErmittleWert<byte>(datensatz, "Mandant"),
                keyfili= _ErmittleWert<int>(datensatz, "KeyFili"),
                filiale= _ErmittleWert<int>(datensatz, "Filiale"),
                kasse= _ErmittleWert<byte>(datensatz, "Kasse"),
                keykast= _ErmittleWert<int>(datensatz, "KeyKast"),
                lfdnr= _ErmittleWert<int>(datensatz, "LfdNr"),
                bonpos= _ErmittleWert<int>(datensatz, "BonPos"),
                bonnr= _ErmittleWert<string>(datensatz, "BonNr"),
                kennzeichen= _ErmittleWert<string>(datensatz, "Kennzeichen"),
                datum= _ErmittleWert<System.DateTime>(datensatz, "Datum"),
                bonart= _ErmittleWert<string>(datensatz, "Bonart"),
                positionen= _ErmittleWert<short>(datensatz, "Positionen"),
                zahlungspos= _ErmittleWert<byte>(datensatz, "Zahlungspos"),
                schulungsmodus= _ErmittleWert<string>(datensatz, "Schulungsmodus"),
                bonstatus= _ErmittleWert<string>(datensatz, "BonStatus"),
                posstatus= _ErmittleWert<string>(datensatz, "PosStatus"),
                bonendsumme= _ErmittleWert<decimal>(datensatz, "Bonendsumme"),
                bonrabatt= _ErmittleWert<decimal>(datensatz, "BonRabatt"),
                redgru= _ErmittleWert<string>(datensatz, "Redgru"),
                posart= _ErmittleWert<string>(datensatz, "PosArt"),
                artikelnummer= _ErmittleWert<string>(datensatz, "ArtikelNummer"),
                menge= _ErmittleWert<int>(datensatz, "Menge"),
                vksoll= _ErmittleWert<decimal>(datensatz, "VkSoll"),
                vkakt= _ErmittleWert<decimal>(datensatz, "VkAkt"),
                vkist= _ErmittleWert<decimal>(datensatz, "VkIst"),
                posrabatt= _ErmittleWert<decimal>(datensatz, "PosRabatt"),
                vkaktgesamt= _ErmittleWert<decimal>(datensatz, "VkAktGesamt"),
                vkistgesamt= _ErmittleWert<decimal>(datensatz, "VkIstGesamt"),
                zahlungsart= _ErmittleWert<string>(datensatz, "Zahlungsart"),
                zahlbetrag= _ErmittleWert<decimal>(datensatz, "ZahlBetrag"),
                zahlwaehrung= _ErmittleWert<string>(datensatz, "ZahlWaehrung"),
                zahlkurs= _ErmittleWert<decimal>(datensatz, "ZahlKurs"),
                zahlwaehrungbetrag= _ErmittleWert<decimal>(datensatz, "ZahlWaehrungBetrag"),
                bemerkung= _ErmittleWert<string>(datensatz, "Bemerkung"),
                artikelverkaufmenge= _ErmittleWert<int>(datensatz, "ArtikelVerkaufMenge"),
                artikelverkaufwert= _ErmittleWert<decimal>(datensatz, "ArtikelVerkaufWert"),
                furniturverkaufmenge= _ErmittleWert<int>(datensatz, "FurniturVerkaufMenge"),
                furniturverkaufwert= _ErmittleWert<decimal>(datensatz, "FurniturVerkaufWert"),
                artikelruecknahmemenge= _ErmittleWert<int>(datensatz, "ArtikelRuecknahmeMenge"),
                artikelruecknahmewert= _ErmittleWert<decimal>(datensatz, "ArtikelRuecknahmeWert"),
                furniturruecknahmemenge= _ErmittleWert<int>(datensatz, "FurniturRuecknahmeMenge"),
                furniturruecknahmewert= _ErmittleWert<decimal>(datensatz, "FurniturRuecknahmeWert"),
                umsatzmenge= _ErmittleWert<int>(datensatz, "UmsatzMenge"),
                umsatzwert= _ErmittleWert<decimal>(datensatz, "UmsatzWert"),
                rundungsdifferenz= _ErmittleWert<decimal>(datensatz, "RundungsDifferenz"),
                rundungsdifferenzmwst= _ErmittleWert<decimal>(datensatz, "RundungsDifferenzMwSt"),
                gutschriftenplusmenge= _ErmittleWert<int>(datensatz, "GutschriftenPlusMenge"),
                gutschriftenpluswert= _ErmittleWert<decimal>(datensatz, "GutschriftenPlusWert"),
                gutscheinplusmenge= _ErmittleWert<int>(datensatz, "GutscheinPlusMenge"),
                gutscheinpluswert= _ErmittleWert<decimal>(datensatz, "GutscheinPlusWert"),
                anzahlungplusmenge= _ErmittleWert<int>(datensatz, "AnzahlungPlusMenge"),
                anzahlungpluswert= _ErmittleWert<decimal>(datensatz, "AnzahlungPlusWert"),
                gutschriftenminusmenge= _ErmittleWert<int>(datensatz, "GutschriftenMinusMenge"),
                gutschriftenminuswert= _ErmittleWert<decimal>(datensatz, "GutschriftenMinusWert"),
                gutscheinminusmenge= _ErmittleWert<int>(datensatz, "GutscheinMinusMenge"),
                gutscheinminuswert= _ErmittleWert<decimal>(datensatz, "GutscheinMinusWert"),
                anzahlungminusmenge= _ErmittleWert<int>(datensatz, "AnzahlungMinusMenge"),
                anzahlungminuswert= _ErmittleWert<decimal>(datensatz, "AnzahlungMinusWert"),
                bonrabattmenge= _ErmittleWert<int>(datensatz, "BonRabattMenge"),
                bonrabattwert= _ErmittleWert<decimal>(datensatz, "BonRabattWert"),
                gesamtumsatz= _ErmittleWert<decimal>(datensatz, "GesamtUmsatz"),
                kartengutschriftmenge= _ErmittleWert<int>(datensatz, "KartengutschriftMenge"),
                kartengutschriftwert= _ErmittleWert<decimal>(datensatz, "KartengutschriftWert"),
                kartenzahlungmenge= _ErmittleWert<int>(datensatz, "KartenzahlungMenge"),
                kartenzahlungwert= _ErmittleWert<decimal>(datensatz, "KartenzahlungWert"),
                lastschriftmenge= _ErmittleWert<int>(datensatz, "LastschriftMenge"),
                lastschriftwert= _ErmittleWert<decimal>(datensatz, "LastschriftWert"),
                ueberweisungmenge= _ErmittleWert<int>(datensatz, "UeberweisungMenge"),
                ueberweisungwert= _ErmittleWert<decimal>(datensatz, "UeberweisungWert"),
                frei1menge= _ErmittleWert<int>(datensatz, "Frei1Menge"),
                frei1wert= _ErmittleWert<decimal>(datensatz, "Frei1Wert"),
                frei2menge= _ErmittleWert<int>(datensatz, "Frei2Menge"),
                frei2wert= _ErmittleWert<decimal>(datensatz, "Frei2Wert"),
                frei3menge= _ErmittleWert<int>(datensatz, "Frei3Menge"),
                frei3wert= _ErmittleWert<decimal>(datensatz, "Frei3Wert"),
                frei4menge= _ErmittleWert<int>(datensatz, "Frei4Menge"),
                frei4wert= _ErmittleWert<decimal>(datensatz, "Frei4Wert"),
                barumsatz= _ErmittleWert<decimal>(datensatz, "BarUmsatz"),
                bareinlagemenge= _ErmittleWert<int>(datensatz, "BarEinlageMenge"),
                bareinlage= _ErmittleWert<decimal>(datensatz, "BarEinlage"),
                bareinlagewaehrung= _ErmittleWert<decimal>(datensatz, "BarEinlageWaehrung"),
                barentnahmemenge= _ErmittleWert<int>(datensatz, "BarEntnahmeMenge"),
                barentnahme= _ErmittleWert<decimal>(datensatz, "BarEntnahme"),
                barentnahmewaehrung= _ErmittleWert<decimal>(datensatz, "BarEntnahmeWaehrung"),
                ausgabenmenge= _ErmittleWert<int>(datensatz, "AusgabenMenge"),
                ausgabenwert= _ErmittleWert<decimal>(datensatz, "AusgabenWert"),
                bisherplusdifferenzmenge= _ErmittleWert<int>(datensatz, "BisherPlusDifferenzMenge"),
                bisherplusdifferenz= _ErmittleWert<decimal>(datensatz, "BisherPlusDifferenz"),
                bisherplusdifferenzwaehrung= _ErmittleWert<decimal>(datensatz, "BisherPlusDifferenzWaehrung"),
                bisherminusdifferenzmenge= _ErmittleWert<int>(datensatz, "BisherMinusDifferenzMenge"),
                bisherminusdifferenz= _ErmittleWert<decimal>(datensatz, "BisherMinusDifferenz"),
                bisherminusdifferenzwaehrung= _ErmittleWert<decimal>(datensatz, "BisherMinusDifferenzWaehrung"),
                pluskassendifferenzmenge= _ErmittleWert<int>(datensatz, "PlusKassenDifferenzMenge"),
                pluskassendifferenz= _ErmittleWert<decimal>(datensatz, "PlusKassenDifferenz"),
                pluskassendifferenzwaehrung= _ErmittleWert<decimal>(datensatz, "PlusKassenDifferenzWaehrung"),
                minuskassendifferenzmenge= _ErmittleWert<int>(datensatz, "MinusKassenDifferenzMenge"),
                minuskassendifferenz= _ErmittleWert<decimal>(datensatz, "MinusKassenDifferenz"),
                minuskassendifferenzwaehrung= _ErmittleWert<decimal>(datensatz, "MinusKassenDifferenzWaehrung"),
                zaehlungmenge= _ErmittleWert<int>(datensatz, "ZaehlungMenge"),
                zaehlungeinheit= _ErmittleWert<decimal>(datensatz, "ZaehlungEinheit"),
                zaehlungwert= _ErmittleWert<decimal>(datensatz, "ZaehlungWert"),
                barzaehlung= _ErmittleWert<decimal>(datensatz, "BarZaehlung"),
                barsollbestand= _ErmittleWert<decimal>(datensatz, "BarSollbestand"),
                bardifferenz= _ErmittleWert<decimal>(datensatz, "BarDifferenz"),
                bargeldmenge= _ErmittleWert<int>(datensatz, "BargeldMenge"),
                bargeldwert= _ErmittleWert<decimal>(datensatz, "BargeldWert"),
                rueckgeldmenge= _ErmittleWert<int>(datensatz, "RueckgeldMenge"),
                rueckgeldwert= _ErmittleWert<decimal>(datensatz, "RueckgeldWert"),
                bewegung= _ErmittleWert<decimal>(datensatz, "Bewegung"),
                abschlussentnahmemenge= _ErmittleWert<int>(datensatz, "AbschlussEntnahmeMenge"),
                abschlussentnahme= _ErmittleWert<decimal>(datensatz, "AbschlussEntnahme"),
                abschlussentnahmewaehrung= _ErmittleWert<decimal>(datensatz, "AbschlussEntnahmeWaehrung"),
                waehrung= _ErmittleWert<string>(datensatz, "Waehrung"),
                waehrungbetrag= _ErmittleWert<decimal>(datensatz, "WaehrungBetrag"),
                startgeld= _ErmittleWert<decimal>(datensatz, "Startgeld"),
                bonstornomenge= _ErmittleWert<int>(datensatz, "BonStornoMenge"),
                bonstornowert= _ErmittleWert<decimal>(datensatz, "BonStornoWert"),
                posstornomenge= _ErmittleWert<int>(datensatz, "PosStornoMenge"),
                posstornowert= _ErmittleWert<decimal>(datensatz, "PosStornoWert"),
                zahlungstornomenge= _ErmittleWert<int>(datensatz, "ZahlungStornoMenge"),
                zahlungstornowert= _ErmittleWert<decimal>(datensatz, "ZahlungStornoWert"),
                posrabattmenge= _ErmittleWert<int>(datensatz, "PosRabattMenge"),
                posrabattwert= _ErmittleWert<decimal>(datensatz, "PosRabattWert"),
                mwstsatz= _ErmittleWert<decimal>(datensatz, "MwStSatz"),
                mwstplus= _ErmittleWert<decimal>(datensatz, "MwStPlus"),
                mwstminus= _ErmittleWert<decimal>(datensatz, "MwStMinus"),
                pruefsumme= _ErmittleWert<string>(datensatz, "PruefSumme"),
                vergleich= _ErmittleWert<string>(datensatz, "Vergleich"),
                bontext= _ErmittleWert<string>(datensatz, "BonText"),
                groesse= _ErmittleWert<string>(datensatz, "Groesse"),
                details= _ErmittleWert<string>(datensatz, "Details"),
                vkistgesamtnetto= _ErmittleWert<decimal>(datensatz, "VkIstGesamtNetto"),
                versionkasse= _ErmittleWert<string>(datensatz, "VersionKasse"),
                versiontools= _ErmittleWert<string>(datensatz, "VersionTools"),
                abweichung= _ErmittleWert<bool>(datensatz, "Abweichung"),
                gtin= _ErmittleWert<string>(datensatz, "Gtin"),
                artikeltext= _ErmittleWert<string>(datensatz, "ArtikelText"),
                warengruppe= _ErmittleWert<string>(datensatz, "Warengruppe"),
                warengruppenbez= _ErmittleWert<string>(datensatz, "WarengruppenBez"),
                kassenid= _ErmittleWert<string>(datensatz, "KassenID"),
                ustid= _ErmittleWert<short>(datensatz, "UstId"),
                tseid= _ErmittleWert<int>(datensatz, "TseID"),
                tsetanr= _ErmittleWert<int>(datensatz, "TseTaNr"),
                tsetastart= _ErmittleWert<string>(datensatz, "TseTaStart"),
                tsetaende= _ErmittleWert<string>(datensatz, "TseTaEnde"),
                tsetavorgangsart= _ErmittleWert<string>(datensatz, "TseTaVorgangsart"),
                tsetasignaturzaehler= _ErmittleWert<int>(datensatz, "TseTaSignaturzaehler"),
                tsetasignatur= _ErmittleWert<string>(datensatz, "TseTaSignatur"),
                tsetafehler= _ErmittleWert<string>(datensatz, "TseTaFehler"),
                tsetavorgangsdaten= _ErmittleWert<string>(datensatz, "TseTaVorgangsdaten"),
                vksollnetto= _ErmittleWert<decimal>(datensatz, "VkSollNetto"),
                posrabattnetto= _ErmittleWert<decimal>(datensatz, "PosRabattNetto"),
                vkaktnetto= _ErmittleWert<decimal>(datensatz, "VkAktNetto"),
                zahlungsarttyp= _ErmittleWert<int>(datensatz, "ZahlungsartTyp"),
                basispreis = _ErmittleWert<decimal>(datensatz, "BasisPreis"),
                basispreisnetto= _ErmittleWert<decimal>(datensatz, "BasisPreisNetto"),
                gvtyp= _ErmittleWert<string>(datensatz, "GvTyp"),
                vkaktgesamtnetto = _ErmittleWert<decimal>(datensatz, "VkAktGesamtNetto"),
                Status = GlobaleDefinitionen.ElementStatus.Unveraendert
            };
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kajo element)
        {
            var parameter = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@P1", element.pruefsumme),
                Abfragen.ErzeugeParameter("@P2", element.vergleich),
                Abfragen.ErzeugeParameter("@P3", element.abweichung),
                Abfragen.ErzeugeParameter("@P4", element.id),
                Abfragen.ErzeugeParameter("@P5", element.mandant),
                Abfragen.ErzeugeParameter("@P6", element.keyfili),
                Abfragen.ErzeugeParameter("@P7", element.kasse),
                Abfragen.ErzeugeParameter("@P8", element.keykast),
                Abfragen.ErzeugeParameter("@P9", element.lfdnr),
                Abfragen.ErzeugeParameter("@P10", element.bonpos),
                Abfragen.ErzeugeParameter("@P11", element.kennzeichen)
            };

            return parameter;
        }

        /// <summary>
        /// Binds only the eight key fields, under the names used by _SqlDelete and _SqlSelectEinen;
        /// deleting a row needs nothing beyond its key.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kajo element)
        {
            var parameter = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Id", element.id),
                Abfragen.ErzeugeParameter("@Mandant", element.mandant),
                Abfragen.ErzeugeParameter("@KeyFili", element.keyfili),
                Abfragen.ErzeugeParameter("@Kasse", element.kasse),
                Abfragen.ErzeugeParameter("@KeyKast", element.keykast),
                Abfragen.ErzeugeParameter("@LfdNr", element.lfdnr),
                Abfragen.ErzeugeParameter("@BonPos", element.bonpos),
                Abfragen.ErzeugeParameter("@Kennzeichen", element.kennzeichen)
            };

            return parameter;
        }

        
        /// <summary>
        /// Validation hook that stores KajoPruefung's result in AktuelleFehlermeldungen, replacing
        /// any earlier result; SpeichereAbweichungFuer returns this same property.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kajo element)
        {
            // Creates a new KajoPruefung on every call, so no instance state carries over from one
            // element's check to the next.
            AktuelleFehlermeldungen = new KajoPruefung().Pruefe(element);
        }

        
        #endregion
    }
}
