/*
 * Turns one Kajo record into a single string built from its fields. The record's versiontools
 * value decides which fields are used and in what order. ErstellePruefsummeFuer stores the record
 * in _Bon and dispatches on that version text to one of two private builders. Each builder reads
 * _Bon and concatenates one inherited WandleInString call per field. The 1.000.001 layout covers
 * the base fields, while versions 1.000.002 through 1.000.004 share a longer layout that repeats
 * the base sequence and appends fields such as gtin and the tse values. A null record or an
 * unlisted version yields an empty string.
 */
using GlobaleDefinitionen;
using System;

namespace ElvoNex.Kasse
{
    /// <summary>
    /// Implements IKajoPruefsummenErsteller on top of PruefsummenErstellerBasis, from which
    /// WandleInString is inherited. This class adds only the version dispatch and the per-version
    /// field lists. An instance keeps the last record it was given in _Bon, so one instance can
    /// serve many calls. Each call overwrites that field before any builder reads it, so nothing
    /// from an earlier record reaches a later result.
    /// </summary>
    public class KajoPruefsummenErsteller : PruefsummenErstellerBasis, IKajoPruefsummenErsteller
    {
        /// <summary>
        /// Record currently being turned into a string. Only ErstellePruefsummeFuer sets it, and
        /// both private builders read it because they take no parameter; a builder called before a
        /// non-null record has been assigned would have no record to read. After a call the field
        /// still refers to the last non-null record passed in. A null argument returns before this
        /// field is touched, so the previous record stays in place.
        /// </summary>
        private Kajo _Bon;

        /// <summary>
        /// Returns the concatenated field string for bon, or string.Empty when there is nothing to
        /// build. Everything the result depends on is read from the record, including the
        /// versiontools text that picks the layout. An empty return covers both a null record and
        /// an unknown version, so callers cannot tell those two cases apart from the result alone
        /// and need their own check if the difference matters.
        /// </summary>
        public string ErstellePruefsummeFuer(Kajo bon)
        {
            // This null check sits before the assignment and before _Bon.versiontools is read;
            // without it the switch would dereference null. The early return leaves _Bon
            // unchanged.
            if (bon == null)
                return string.Empty;

            // Store the record for the parameterless builders below. This must happen before the
            // switch, because each builder reads every field through _Bon rather than through the
            // argument; with the order reversed the builders would read the previous record.
            _Bon = bon;

            // The layout is chosen by exact, case-sensitive string comparison on versiontools, so
            // a value such as "V1.000.001", or one with surrounding spaces, falls to default. A
            // null versiontools also reaches default, because no case label matches null. For
            // example, "v1.000.003" goes to the longer builder, whose string ends with the
            // vkaktgesamtnetto term, while "v1.000.005" returns string.Empty.
            switch (_Bon.versiontools)
            {
                // Oldest layout: only the base field list ending with versiontools, without any of
                // the fields appended for later versions.
                case "v1.000.001":
                    // Returns straight from the switch, so no case falls through, and the
                    // builder's string goes to the caller unchanged.
                    return _ToString_Version_1_000_001();
                // Three version labels share one layout, so a record built under any of them goes
                // through the same list of terms. A new version with an unchanged field list can
                // be added here as another case label. A version with a different field list needs
                // its own builder and its own case.
                case "v1.000.002":
                case "v1.000.003":
                case "v1.000.004":
                    // All three labels above reach this single call, and the builder does not
                    // inspect versiontools again. The only trace of which of the three versions
                    // the record carries is the versiontools term the builder writes at its fixed
                    // position.
                    return _ToString_Version_1_000_002();
                // Any other version, including null, yields string.Empty rather than an exception.
                // A record labelled with a newer version therefore gets an empty result until a
                // case for that label is added above.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds the string for the 1.000.001 layout by concatenating one WandleInString result
        /// per field of _Bon. Each call passes the field name as a literal, written the same as the
        /// property name, together with the property value. The explicit type argument fixes the
        /// type the value is passed as: byte for mandant, kasse and zahlungspos, short for
        /// positionen, DateTime for datum, and decimal for the amounts. The method relies on _Bon
        /// having been set and has no null check of its own.
        /// </summary>
        private string _ToString_Version_1_000_001()
        {
            // The order of the terms is part of the result. Because string concatenation is
            // order-sensitive, moving, inserting or removing a term changes the string produced
            // for the same record, and a string built earlier for that record would no longer be
            // reproduced. Any null string property is handed to WandleInString like any other
            // value, so how it is rendered is decided there, not here. versiontools is the last
            // term, so the version label itself also enters the string.
            return
                this.WandleInString<int>("id", _Bon.id) +
                this.WandleInString<byte>("mandant", _Bon.mandant) +
                this.WandleInString<int>("keyfili", _Bon.keyfili) +
                this.WandleInString<int>("filiale", _Bon.filiale) +
                this.WandleInString<byte>("kasse", _Bon.kasse) +
                this.WandleInString<int>("keykast", _Bon.keykast) +
                this.WandleInString<int>("lfdnr", _Bon.lfdnr) +
                this.WandleInString<int>("bonpos", _Bon.bonpos) +
                this.WandleInString<string>("bonnr", _Bon.bonnr) +
                this.WandleInString<string>("kennzeichen", _Bon.kennzeichen) +
                this.WandleInString<DateTime>("datum", _Bon.datum) +
                this.WandleInString<string>("bonart", _Bon.bonart) +
                this.WandleInString<short>("positionen", _Bon.positionen) +
                this.WandleInString<byte>("zahlungspos", _Bon.zahlungspos) +
                this.WandleInString<string>("schulungsmodus", _Bon.schulungsmodus) +
                this.WandleInString<string>("bonstatus", _Bon.bonstatus) +
                this.WandleInString<string>("posstatus", _Bon.posstatus) +
                this.WandleInString<decimal>("bonendsumme", _Bon.bonendsumme) +
                this.WandleInString<decimal>("bonrabatt", _Bon.bonrabatt) +
                this.WandleInString<string>("redgru", _Bon.redgru) +
                this.WandleInString<string>("posart", _Bon.posart) +
                this.WandleInString<string>("artikelnummer", _Bon.artikelnummer) +
                this.WandleInString<string>("groesse", _Bon.groesse) +
                this.WandleInString<int>("menge", _Bon.menge) +
                this.WandleInString<decimal>("vksoll", _Bon.vksoll) +
                this.WandleInString<decimal>("vkakt", _Bon.vkakt) +
                this.WandleInString<decimal>("vkist", _Bon.vkist) +
                this.WandleInString<decimal>("posrabatt", _Bon.posrabatt) +
                this.WandleInString<decimal>("vkaktgesamt", _Bon.vkaktgesamt) +
                this.WandleInString<decimal>("vkistgesamt", _Bon.vkistgesamt) +
                this.WandleInString<decimal>("vkistgesamtnetto", _Bon.vkistgesamtnetto) +
                this.WandleInString<string>("zahlungsart", _Bon.zahlungsart) +
                this.WandleInString<decimal>("zahlbetrag", _Bon.zahlbetrag) +
                this.WandleInString<string>("zahlwaehrung", _Bon.zahlwaehrung) +
                this.WandleInString<decimal>("zahlkurs", _Bon.zahlkurs) +
                this.WandleInString<decimal>("zahlwaehrungbetrag", _Bon.zahlwaehrungbetrag) +
                this.WandleInString<string>("bemerkung", _Bon.bemerkung) +
                this.WandleInString<int>("artikelverkaufmenge", _Bon.artikelverkaufmenge) +
                this.WandleInString<decimal>("artikelverkaufwert", _Bon.artikelverkaufwert) +
                this.WandleInString<int>("furniturverkaufmenge", _Bon.furniturverkaufmenge) +
                this.WandleInString<decimal>("furniturverkaufwert", _Bon.furniturverkaufwert) +
                this.WandleInString<int>("artikelruecknahmemenge", _Bon.artikelruecknahmemenge) +
                this.WandleInString<decimal>("artikelruecknahmewert", _Bon.artikelruecknahmewert) +
                this.WandleInString<int>("furniturruecknahmemenge", _Bon.furniturruecknahmemenge) +
                this.WandleInString<decimal>("furniturruecknahmewert", _Bon.furniturruecknahmewert) +
                this.WandleInString<int>("umsatzmenge", _Bon.umsatzmenge) +
                this.WandleInString<decimal>("umsatzwert", _Bon.umsatzwert) +
                this.WandleInString<decimal>("rundungsdifferenz", _Bon.rundungsdifferenz) +
                this.WandleInString<decimal>("rundungsdifferenzmwst", _Bon.rundungsdifferenzmwst) +
                this.WandleInString<int>("gutschriftenplusmenge", _Bon.gutschriftenplusmenge) +
                this.WandleInString<decimal>("gutschriftenpluswert", _Bon.gutschriftenpluswert) +
                this.WandleInString<int>("gutscheinplusmenge", _Bon.gutscheinplusmenge) +
                this.WandleInString<decimal>("gutscheinpluswert", _Bon.gutscheinpluswert) +
                this.WandleInString<int>("anzahlungplusmenge", _Bon.anzahlungplusmenge) +
                this.WandleInString<decimal>("anzahlungpluswert", _Bon.anzahlungpluswert) +
                this.WandleInString<int>("gutschriftenminusmenge", _Bon.gutschriftenminusmenge) +
                this.WandleInString<decimal>("gutschriftenminuswert", _Bon.gutschriftenminuswert) +
                this.WandleInString<int>("gutscheinminusmenge", _Bon.gutscheinminusmenge) +
                this.WandleInString<decimal>("gutscheinminuswert", _Bon.gutscheinminuswert) +
                this.WandleInString<int>("anzahlungminusmenge", _Bon.anzahlungminusmenge) +
                this.WandleInString<decimal>("anzahlungminuswert", _Bon.anzahlungminuswert) +
                this.WandleInString<int>("bonrabattmenge", _Bon.bonrabattmenge) +
                this.WandleInString<decimal>("bonrabattwert", _Bon.bonrabattwert) +
                this.WandleInString<decimal>("gesamtumsatz", _Bon.gesamtumsatz) +
                this.WandleInString<int>("kartengutschriftmenge", _Bon.kartengutschriftmenge) +
                this.WandleInString<decimal>("kartengutschriftwert", _Bon.kartengutschriftwert) +
                this.WandleInString<int>("kartenzahlungmenge", _Bon.kartenzahlungmenge) +
                this.WandleInString<decimal>("kartenzahlungwert", _Bon.kartenzahlungwert) +
                this.WandleInString<int>("lastschriftmenge", _Bon.lastschriftmenge) +
                this.WandleInString<decimal>("lastschriftwert", _Bon.lastschriftwert) +
                this.WandleInString<int>("ueberweisungmenge", _Bon.ueberweisungmenge) +
                this.WandleInString<decimal>("ueberweisungwert", _Bon.ueberweisungwert) +
                this.WandleInString<int>("frei1menge", _Bon.frei1menge) +
                this.WandleInString<decimal>("frei1wert", _Bon.frei1wert) +
                this.WandleInString<int>("frei2menge", _Bon.frei2menge) +
                this.WandleInString<decimal>("frei2wert", _Bon.frei2wert) +
                this.WandleInString<int>("frei3menge", _Bon.frei3menge) +
                this.WandleInString<decimal>("frei3wert", _Bon.frei3wert) +
                this.WandleInString<int>("frei4menge", _Bon.frei4menge) +
                this.WandleInString<decimal>("frei4wert", _Bon.frei4wert) +
                this.WandleInString<decimal>("barumsatz", _Bon.barumsatz) +
                this.WandleInString<int>("bareinlagemenge", _Bon.bareinlagemenge) +
                this.WandleInString<decimal>("bareinlage", _Bon.bareinlage) +
                this.WandleInString<decimal>("bareinlagewaehrung", _Bon.bareinlagewaehrung) +
                this.WandleInString<int>("barentnahmemenge", _Bon.barentnahmemenge) +
                this.WandleInString<decimal>("barentnahme", _Bon.barentnahme) +
                this.WandleInString<decimal>("barentnahmewaehrung", _Bon.barentnahmewaehrung) +
                this.WandleInString<int>("ausgabenmenge", _Bon.ausgabenmenge) +
                this.WandleInString<decimal>("ausgabenwert", _Bon.ausgabenwert) +
                this.WandleInString<int>("bisherplusdifferenzmenge", _Bon.bisherplusdifferenzmenge) +
                this.WandleInString<decimal>("bisherplusdifferenz", _Bon.bisherplusdifferenz) +
                this.WandleInString<decimal>("bisherplusdifferenzwaehrung", _Bon.bisherplusdifferenzwaehrung) +
                this.WandleInString<int>("bisherminusdifferenzmenge", _Bon.bisherminusdifferenzmenge) +
                this.WandleInString<decimal>("bisherminusdifferenz", _Bon.bisherminusdifferenz) +
                this.WandleInString<decimal>("bisherminusdifferenzwaehrung", _Bon.bisherminusdifferenzwaehrung) +
                this.WandleInString<int>("pluskassendifferenzmenge", _Bon.pluskassendifferenzmenge) +
                this.WandleInString<decimal>("pluskassendifferenz", _Bon.pluskassendifferenz) +
                this.WandleInString<decimal>("pluskassendifferenzwaehrung", _Bon.pluskassendifferenzwaehrung) +
                this.WandleInString<int>("minuskassendifferenzmenge", _Bon.minuskassendifferenzmenge) +
                this.WandleInString<decimal>("minuskassendifferenz", _Bon.minuskassendifferenz) +
                this.WandleInString<decimal>("minuskassendifferenzwaehrung", _Bon.minuskassendifferenzwaehrung) +
                this.WandleInString<int>("zaehlungmenge", _Bon.zaehlungmenge) +
                this.WandleInString<decimal>("zaehlungeinheit", _Bon.zaehlungeinheit) +
                this.WandleInString<decimal>("zaehlungwert", _Bon.zaehlungwert) +
                this.WandleInString<decimal>("barzaehlung", _Bon.barzaehlung) +
                this.WandleInString<decimal>("barsollbestand", _Bon.barsollbestand) +
                this.WandleInString<decimal>("bardifferenz", _Bon.bardifferenz) +
                this.WandleInString<int>("bargeldmenge", _Bon.bargeldmenge) +
                this.WandleInString<decimal>("bargeldwert", _Bon.bargeldwert) +
                this.WandleInString<int>("rueckgeldmenge", _Bon.rueckgeldmenge) +
                this.WandleInString<decimal>("rueckgeldwert", _Bon.rueckgeldwert) +
                this.WandleInString<decimal>("bewegung", _Bon.bewegung) +
                this.WandleInString<int>("abschlussentnahmemenge", _Bon.abschlussentnahmemenge) +
                this.WandleInString<decimal>("abschlussentnahme", _Bon.abschlussentnahme) +
                this.WandleInString<decimal>("abschlussentnahmewaehrung", _Bon.abschlussentnahmewaehrung) +
                this.WandleInString<string>("waehrung", _Bon.waehrung) +
                this.WandleInString<decimal>("waehrungbetrag", _Bon.waehrungbetrag) +
                this.WandleInString<decimal>("startgeld", _Bon.startgeld) +
                this.WandleInString<int>("bonstornomenge", _Bon.bonstornomenge) +
                this.WandleInString<decimal>("bonstornowert", _Bon.bonstornowert) +
                this.WandleInString<int>("posstornomenge", _Bon.posstornomenge) +
                this.WandleInString<decimal>("posstornowert", _Bon.posstornowert) +
                this.WandleInString<int>("zahlungstornomenge", _Bon.zahlungstornomenge) +
                this.WandleInString<decimal>("zahlungstornowert", _Bon.zahlungstornowert) +
                this.WandleInString<int>("posrabattmenge", _Bon.posrabattmenge) +
                this.WandleInString<decimal>("posrabattwert", _Bon.posrabattwert) +
                this.WandleInString<decimal>("mwstsatz", _Bon.mwstsatz) +
                this.WandleInString<decimal>("mwstplus", _Bon.mwstplus) +
                this.WandleInString<decimal>("mwstminus", _Bon.mwstminus) +
                this.WandleInString<string>("details", _Bon.details) +
                this.WandleInString<string>("versionkasse", _Bon.versionkasse) +
                this.WandleInString<string>("versiontools", _Bon.versiontools);
        }

        /// <summary>
        /// Builds the string for versions 1.000.002 to 1.000.004. It starts with the same terms as
        /// the 1.000.001 builder, with the same names, types and order up to versiontools, and then
        /// appends the terms from gtin to vkaktgesamtnetto. The shared part exists twice, so a
        /// change to a base field has to be made in both methods to keep the two layouts aligned.
        /// Among the appended terms, ustid is passed as short, while tseid, tsetanr,
        /// tsetasignaturzaehler and zahlungsarttyp are passed as int.
        /// </summary>
        private string _ToString_Version_1_000_002()
        {
            // The appended terms follow versiontools, so in this layout the version label sits
            // inside the string rather than at its end. tsetastart and tsetaende are passed as
            // strings, unlike datum, which is passed as DateTime, so their stored text reaches
            // WandleInString as it is. Adding terms here changes the result for every record
            // labelled 1.000.002 to 1.000.004. Fields for a later version therefore belong in a
            // new builder reached by a new case.
            return
                this.WandleInString<int>("id", _Bon.id) +
                this.WandleInString<byte>("mandant", _Bon.mandant) +
                this.WandleInString<int>("keyfili", _Bon.keyfili) +
                this.WandleInString<int>("filiale", _Bon.filiale) +
                this.WandleInString<byte>("kasse", _Bon.kasse) +
                this.WandleInString<int>("keykast", _Bon.keykast) +
                this.WandleInString<int>("lfdnr", _Bon.lfdnr) +
                this.WandleInString<int>("bonpos", _Bon.bonpos) +
                this.WandleInString<string>("bonnr", _Bon.bonnr) +
                this.WandleInString<string>("kennzeichen", _Bon.kennzeichen) +
                this.WandleInString<DateTime>("datum", _Bon.datum) +
                this.WandleInString<string>("bonart", _Bon.bonart) +
                this.WandleInString<short>("positionen", _Bon.positionen) +
                this.WandleInString<byte>("zahlungspos", _Bon.zahlungspos) +
                this.WandleInString<string>("schulungsmodus", _Bon.schulungsmodus) +
                this.WandleInString<string>("bonstatus", _Bon.bonstatus) +
                this.WandleInString<string>("posstatus", _Bon.posstatus) +
                this.WandleInString<decimal>("bonendsumme", _Bon.bonendsumme) +
                this.WandleInString<decimal>("bonrabatt", _Bon.bonrabatt) +
                this.WandleInString<string>("redgru", _Bon.redgru) +
                this.WandleInString<string>("posart", _Bon.posart) +
                this.WandleInString<string>("artikelnummer", _Bon.artikelnummer) +
                this.WandleInString<string>("groesse", _Bon.groesse) +
                this.WandleInString<int>("menge", _Bon.menge) +
                this.WandleInString<decimal>("vksoll", _Bon.vksoll) +
                this.WandleInString<decimal>("vkakt", _Bon.vkakt) +
                this.WandleInString<decimal>("vkist", _Bon.vkist) +
                this.WandleInString<decimal>("posrabatt", _Bon.posrabatt) +
                this.WandleInString<decimal>("vkaktgesamt", _Bon.vkaktgesamt) +
                this.WandleInString<decimal>("vkistgesamt", _Bon.vkistgesamt) +
                this.WandleInString<decimal>("vkistgesamtnetto", _Bon.vkistgesamtnetto) +
                this.WandleInString<string>("zahlungsart", _Bon.zahlungsart) +
                this.WandleInString<decimal>("zahlbetrag", _Bon.zahlbetrag) +
                this.WandleInString<string>("zahlwaehrung", _Bon.zahlwaehrung) +
                this.WandleInString<decimal>("zahlkurs", _Bon.zahlkurs) +
                this.WandleInString<decimal>("zahlwaehrungbetrag", _Bon.zahlwaehrungbetrag) +
                this.WandleInString<string>("bemerkung", _Bon.bemerkung) +
                this.WandleInString<int>("artikelverkaufmenge", _Bon.artikelverkaufmenge) +
                this.WandleInString<decimal>("artikelverkaufwert", _Bon.artikelverkaufwert) +
                this.WandleInString<int>("furniturverkaufmenge", _Bon.furniturverkaufmenge) +
                this.WandleInString<decimal>("furniturverkaufwert", _Bon.furniturverkaufwert) +
                this.WandleInString<int>("artikelruecknahmemenge", _Bon.artikelruecknahmemenge) +
                this.WandleInString<decimal>("artikelruecknahmewert", _Bon.artikelruecknahmewert) +
                this.WandleInString<int>("furniturruecknahmemenge", _Bon.furniturruecknahmemenge) +
                this.WandleInString<decimal>("furniturruecknahmewert", _Bon.furniturruecknahmewert) +
                this.WandleInString<int>("umsatzmenge", _Bon.umsatzmenge) +
                this.WandleInString<decimal>("umsatzwert", _Bon.umsatzwert) +
                this.WandleInString<decimal>("rundungsdifferenz", _Bon.rundungsdifferenz) +
                this.WandleInString<decimal>("rundungsdifferenzmwst", _Bon.rundungsdifferenzmwst) +
                this.WandleInString<int>("gutschriftenplusmenge", _Bon.gutschriftenplusmenge) +
                this.WandleInString<decimal>("gutschriftenpluswert", _Bon.gutschriftenpluswert) +
                this.WandleInString<int>("gutscheinplusmenge", _Bon.gutscheinplusmenge) +
                this.WandleInString<decimal>("gutscheinpluswert", _Bon.gutscheinpluswert) +
                this.WandleInString<int>("anzahlungplusmenge", _Bon.anzahlungplusmenge) +
                this.WandleInString<decimal>("anzahlungpluswert", _Bon.anzahlungpluswert) +
                this.WandleInString<int>("gutschriftenminusmenge", _Bon.gutschriftenminusmenge) +
                this.WandleInString<decimal>("gutschriftenminuswert", _Bon.gutschriftenminuswert) +
                this.WandleInString<int>("gutscheinminusmenge", _Bon.gutscheinminusmenge) +
                this.WandleInString<decimal>("gutscheinminuswert", _Bon.gutscheinminuswert) +
                this.WandleInString<int>("anzahlungminusmenge", _Bon.anzahlungminusmenge) +
                this.WandleInString<decimal>("anzahlungminuswert", _Bon.anzahlungminuswert) +
                this.WandleInString<int>("bonrabattmenge", _Bon.bonrabattmenge) +
                this.WandleInString<decimal>("bonrabattwert", _Bon.bonrabattwert) +
                this.WandleInString<decimal>("gesamtumsatz", _Bon.gesamtumsatz) +
                this.WandleInString<int>("kartengutschriftmenge", _Bon.kartengutschriftmenge) +
                this.WandleInString<decimal>("kartengutschriftwert", _Bon.kartengutschriftwert) +
                this.WandleInString<int>("kartenzahlungmenge", _Bon.kartenzahlungmenge) +
                this.WandleInString<decimal>("kartenzahlungwert", _Bon.kartenzahlungwert) +
                this.WandleInString<int>("lastschriftmenge", _Bon.lastschriftmenge) +
                this.WandleInString<decimal>("lastschriftwert", _Bon.lastschriftwert) +
                this.WandleInString<int>("ueberweisungmenge", _Bon.ueberweisungmenge) +
                this.WandleInString<decimal>("ueberweisungwert", _Bon.ueberweisungwert) +
                this.WandleInString<int>("frei1menge", _Bon.frei1menge) +
                this.WandleInString<decimal>("frei1wert", _Bon.frei1wert) +
                this.WandleInString<int>("frei2menge", _Bon.frei2menge) +
                this.WandleInString<decimal>("frei2wert", _Bon.frei2wert) +
                this.WandleInString<int>("frei3menge", _Bon.frei3menge) +
                this.WandleInString<decimal>("frei3wert", _Bon.frei3wert) +
                this.WandleInString<int>("frei4menge", _Bon.frei4menge) +
                this.WandleInString<decimal>("frei4wert", _Bon.frei4wert) +
                this.WandleInString<decimal>("barumsatz", _Bon.barumsatz) +
                this.WandleInString<int>("bareinlagemenge", _Bon.bareinlagemenge) +
                this.WandleInString<decimal>("bareinlage", _Bon.bareinlage) +
                this.WandleInString<decimal>("bareinlagewaehrung", _Bon.bareinlagewaehrung) +
                this.WandleInString<int>("barentnahmemenge", _Bon.barentnahmemenge) +
                this.WandleInString<decimal>("barentnahme", _Bon.barentnahme) +
                this.WandleInString<decimal>("barentnahmewaehrung", _Bon.barentnahmewaehrung) +
                this.WandleInString<int>("ausgabenmenge", _Bon.ausgabenmenge) +
                this.WandleInString<decimal>("ausgabenwert", _Bon.ausgabenwert) +
                this.WandleInString<int>("bisherplusdifferenzmenge", _Bon.bisherplusdifferenzmenge) +
                this.WandleInString<decimal>("bisherplusdifferenz", _Bon.bisherplusdifferenz) +
                this.WandleInString<decimal>("bisherplusdifferenzwaehrung", _Bon.bisherplusdifferenzwaehrung) +
                this.WandleInString<int>("bisherminusdifferenzmenge", _Bon.bisherminusdifferenzmenge) +
                this.WandleInString<decimal>("bisherminusdifferenz", _Bon.bisherminusdifferenz) +
                this.WandleInString<decimal>("bisherminusdifferenzwaehrung", _Bon.bisherminusdifferenzwaehrung) +
                this.WandleInString<int>("pluskassendifferenzmenge", _Bon.pluskassendifferenzmenge) +
                this.WandleInString<decimal>("pluskassendifferenz", _Bon.pluskassendifferenz) +
                this.WandleInString<decimal>("pluskassendifferenzwaehrung", _Bon.pluskassendifferenzwaehrung) +
                this.WandleInString<int>("minuskassendifferenzmenge", _Bon.minuskassendifferenzmenge) +
                this.WandleInString<decimal>("minuskassendifferenz", _Bon.minuskassendifferenz) +
                this.WandleInString<decimal>("minuskassendifferenzwaehrung", _Bon.minuskassendifferenzwaehrung) +
                this.WandleInString<int>("zaehlungmenge", _Bon.zaehlungmenge) +
                this.WandleInString<decimal>("zaehlungeinheit", _Bon.zaehlungeinheit) +
                this.WandleInString<decimal>("zaehlungwert", _Bon.zaehlungwert) +
                this.WandleInString<decimal>("barzaehlung", _Bon.barzaehlung) +
                this.WandleInString<decimal>("barsollbestand", _Bon.barsollbestand) +
                this.WandleInString<decimal>("bardifferenz", _Bon.bardifferenz) +
                this.WandleInString<int>("bargeldmenge", _Bon.bargeldmenge) +
                this.WandleInString<decimal>("bargeldwert", _Bon.bargeldwert) +
                this.WandleInString<int>("rueckgeldmenge", _Bon.rueckgeldmenge) +
                this.WandleInString<decimal>("rueckgeldwert", _Bon.rueckgeldwert) +
                this.WandleInString<decimal>("bewegung", _Bon.bewegung) +
                this.WandleInString<int>("abschlussentnahmemenge", _Bon.abschlussentnahmemenge) +
                this.WandleInString<decimal>("abschlussentnahme", _Bon.abschlussentnahme) +
                this.WandleInString<decimal>("abschlussentnahmewaehrung", _Bon.abschlussentnahmewaehrung) +
                this.WandleInString<string>("waehrung", _Bon.waehrung) +
                this.WandleInString<decimal>("waehrungbetrag", _Bon.waehrungbetrag) +
                this.WandleInString<decimal>("startgeld", _Bon.startgeld) +
                this.WandleInString<int>("bonstornomenge", _Bon.bonstornomenge) +
                this.WandleInString<decimal>("bonstornowert", _Bon.bonstornowert) +
                this.WandleInString<int>("posstornomenge", _Bon.posstornomenge) +
                this.WandleInString<decimal>("posstornowert", _Bon.posstornowert) +
                this.WandleInString<int>("zahlungstornomenge", _Bon.zahlungstornomenge) +
                this.WandleInString<decimal>("zahlungstornowert", _Bon.zahlungstornowert) +
                this.WandleInString<int>("posrabattmenge", _Bon.posrabattmenge) +
                this.WandleInString<decimal>("posrabattwert", _Bon.posrabattwert) +
                this.WandleInString<decimal>("mwstsatz", _Bon.mwstsatz) +
                this.WandleInString<decimal>("mwstplus", _Bon.mwstplus) +
                this.WandleInString<decimal>("mwstminus", _Bon.mwstminus) +
                this.WandleInString<string>("details", _Bon.details) +
                this.WandleInString<string>("versionkasse", _Bon.versionkasse) +
                this.WandleInString<string>("versiontools", _Bon.versiontools) +
                this.WandleInString<string>("gtin", _Bon.gtin) +
                this.WandleInString<string>("artikeltext", _Bon.artikeltext) +
                this.WandleInString<string>("warengruppe", _Bon.warengruppe) +
                this.WandleInString<string>("warengruppenbez", _Bon.warengruppenbez) +
                this.WandleInString<string>("kassenid", _Bon.kassenid) +
                this.WandleInString<short>("ustid", _Bon.ustid) +
                this.WandleInString<int>("tseid", _Bon.tseid) +
                this.WandleInString<int>("tsetanr", _Bon.tsetanr) +
                this.WandleInString<string>("tsetastart", _Bon.tsetastart) +
                this.WandleInString<string>("tsetaende", _Bon.tsetaende) +
                this.WandleInString<string>("tsetavorgangsart", _Bon.tsetavorgangsart) +
                this.WandleInString<int>("tsetasignaturzaehler", _Bon.tsetasignaturzaehler) +
                this.WandleInString<string>("tsetasignatur", _Bon.tsetasignatur) +
                this.WandleInString<string>("tsetafehler", _Bon.tsetafehler) +
                this.WandleInString<string>("tsetavorgangsdaten", _Bon.tsetavorgangsdaten) +
                this.WandleInString<decimal>("vksollnetto", _Bon.vksollnetto) +
                this.WandleInString<decimal>("posrabattnetto", _Bon.posrabattnetto) +
                this.WandleInString<decimal>("vkaktnetto", _Bon.vkaktnetto) +
                this.WandleInString<int>("zahlungsarttyp", _Bon.zahlungsarttyp) +
                this.WandleInString<decimal>("basispreis", _Bon.basispreis) +
                this.WandleInString<decimal>("basispreisnetto", _Bon.basispreisnetto) +
                this.WandleInString<string>("gvtyp", _Bon.gvtyp) +
                this.WandleInString<decimal>("vkaktgesamtnetto", _Bon.vkaktgesamtnetto);
        }
    }
}
