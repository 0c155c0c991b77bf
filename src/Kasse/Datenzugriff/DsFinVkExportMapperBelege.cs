/*
 * Exports receipt positions for the DSFinV-K output by reading joined rows from kajo and the
 * per-run start table, normalising each row into a DsFinVkExportBeleg and passing it on to be
 * written while it is read. _ErmittleUndSchreibe builds filter criteria through the injected
 * filter builder, fills the table name into the query and runs the inherited filtered fetch. Each
 * row goes through ErzeugeDatenObjektAus, which zeroes amounts for lend and
 * return-without-replacement positions, fills a missing article text from the article number and
 * turns the quantity of cancelled receipt and set discounts negative. Errors are collected in
 * AktuelleFehlermeldungen, and the reading loop stops at the first one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Implementationen;
using ElvoNex.Kasse.Schluessel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.Haendel;

namespace ElvoNex.Kasse.Datenzugriff
{
    public class DsFinVkExportMapperBelege : DsFinVkDatenMapper<DsFinVkExportBeleg>, IDsFinVkExportMapperBelege
    {
        /// <summary>
        /// Appears only in the message added when the query returns no rows.
        /// </summary>
        private const string _ExportMapperName = "Bonkopf Zahlarten";

        #region Belegart Bezeichnungen

        /// <summary>
        /// PosArt values are matched by exact, case-sensitive string equality, so a value spelled
        /// or cased differently in kajo falls through every branch below.
        /// </summary>
        private const string _LeihgabePlus = "Leihgabe plus";
        private const string _LeihgabeMinus = "Leihgabe minus";
        private const string _RetoureOhneErsatz = "Retoure ohne Ersatz";
        private const string _Belegzahlung = "Belegzahlung";
        private const string _Gutschrift = "Gutschrift";
        private const string _EinlGutschrift = "Einl. Gutschrift";
        private const string _Anzahlung = "Anzahlung";
        private const string _EinlAnzahlung = "Einl. Anzahlung";
        private const string _Gutschein = "Gutschein";
        private const string _EinlGutschein = "Einl. Gutschein";
        private const string _Bonrabatt = "Bonrabatt";
        private const string _Setrabatt = "Setrabatt";
        private const string _Ausgabekonten = "Ausgabekonten";

        #endregion

        #region Stornostatus
        // Storno
        private const string _Storniert = "storniert";
        /// <summary>
        /// These status values are checked only for receipt and set discount positions, to decide
        /// whether their quantity gets a negative sign.
        /// </summary>
        private const string _BonStorniert = "bonstorniert";
        #endregion
        /// <summary>
        /// Turns the export parameters into filter criteria for the filtered fetch; it is set by
        /// every constructor except the parameterless one, which passes a new default builder.
        /// </summary>
        private readonly IDsFinVkExportBelegeFilterErsteller _FilterErsteller;

        /// <summary>
        /// Chains to the filter-builder constructor, so the default builder and the default set of
        /// four writers are both used.
        /// </summary>
        public DsFinVkExportMapperBelege()
            : this(new DsFinVkExportBelegeFilterErsteller())
        {            
        }

        public DsFinVkExportMapperBelege(IDsFinVkExportBelegeFilterErsteller filterErsteller)
        {
            _FilterErsteller = filterErsteller;
            _InitialisiereExportSchreiber();
        }

        /// <summary>
        /// Uses the given writer list as is and does not call _InitialisiereExportSchreiber, so the
        /// caller decides which writers receive the rows.
        /// </summary>
        public DsFinVkExportMapperBelege(IDsFinVkExportBelegeFilterErsteller filterErsteller, IList<IDsFinVkExportSchreiber<DsFinVkExportBeleg>> exportSchreiber)
        {
            _FilterErsteller = filterErsteller;
            _ExportSchreiber = exportSchreiber;
        }

        /// <summary>
        /// Sets only the filter builder here; neither a writer list is passed nor
        /// _InitialisiereExportSchreiber called in this constructor.
        /// </summary>
        public DsFinVkExportMapperBelege(IDbZugriff dbZugriff, IDsFinVkExportBelegeFilterErsteller filterErsteller)
            : base(dbZugriff)
        {                        
            _FilterErsteller = filterErsteller;
        }

        protected override void _InitialisiereExportSchreiber()
        {
            // Each row built in ErzeugeDatenObjektAus is handed to _SchreibeZeilen; these four
            // writers make up the default list for this mapper.
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportBeleg>>
            {
                new DsFinVkLinesSchreiber(),
                new DsFinVkLinesVatSchreiber(),
                new DsFinVkItemamountsSchreiber(),
                new DsFinVkSubitemsSchreiber()
            };
        }
        #region overrides

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // {0} is the start table joined on client, branch key, register and the KeyKast key;
            // NOLOCK reads without shared locks, and the rows come ordered by client, branch,
            // register and Id.
            _SqlSelectAlle = @"
SELECT kajs_kasse_id, kajs_key_kast, kajs_erstellung, kajs_kasse_id, kajs_key_kast, kajs_erstellung, 
Id, Mandant, KeyFili, Filiale, Kasse, BonPos, BonNr, PosArt, GvTyp, Details, ArtikelText, 
PosStatus, ArtikelNummer, Gtin, Warengruppe, WarengruppenBez, Menge, VkSoll, VkAkt, 
VkSollNetto, VkAktGesamt, VkAktGesamtNetto, VkIstGesamt, VkIstGesamtNetto, PosRabatt, 
PosRabattNetto, UstId, MwStPlus, MwStMinus, ZahlWaehrung, ZahlWaehrungBetrag, ZahlBetrag, 
BasisPreis, BasisPreisNetto 
FROM dbo.kajo WITH (NOLOCK) 
JOIN dbo.{0} WITH (NOLOCK) ON kajs_mandant = Mandant AND kajs_key_fili = KeyFili AND kajs_kasse = Kasse AND kajs_key_kast = KeyKast
 <<PlatzhalterWhere>>
 ORDER BY Mandant, Filiale, Kasse, Id";
        }
        #endregion
        private IList<Filterkriterium> _ErstelleFilterAus(IDsFinVkParameter exportParameter)
        {
            // Delegates entirely to the builder; no criteria are added or removed here.
            return _FilterErsteller.ErstelleFilterAus(exportParameter);
        }

        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            var filter = _ErstelleFilterAus(exportParameter);
            // string.Format fills only {0} and leaves the <<PlatzhalterWhere>> marker in place;
            // the result goes into a local, so _SqlSelectAlle keeps its template for later calls.
            var sql = string.Format(_SqlSelectAlle, tabellenname);
            var result = _HoleAlleFuerFilter(exportParameter.ServerParameter, filter, sql);

            // An empty result does not throw; it is only reported as an error entry for the user
            // to check.
            if (result.Count == 0)
            {
                AktuelleFehlermeldungen.Add(new Fehler
                {
                    Fehlermeldung = $"Keine Daten ermittelt für {_ExportMapperName}. Bitte überprüfen."
                });
            }            
        }

        protected override void _LiesDatenInListeAus(IDataReader reader, IList<DsFinVkExportBeleg> ergebnisliste)
        {
            // Reading ends as soon as AktuelleFehlermeldungen holds an error, so one failed row
            // stops all following rows; a row that yields null is skipped without stopping.
            while (reader.Read())
            {
                var datenObj = ErzeugeUndAktualisiereDatenObjektAus(reader);
                if (datenObj != null)
                {
                    ergebnisliste.Add(datenObj);
                }
                if (AktuelleFehlermeldungen.HatFehler())
                    return;
            }
        }

        /// <summary>
        /// Builds one position from the record and then adjusts it in a fixed order. For example, a
        /// "Bonrabatt" row with PosStatus "storniert" and Menge 2 leaves with Menge -2, while one
        /// with Menge -2 or 0 is left unchanged. The adjusted object is written before it is
        /// returned.
        /// </summary>
        public override DsFinVkExportBeleg ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Stays null if reading a column throws inside the initializer, so the caller receives
            // null for that row.
            DsFinVkExportBeleg dsFinVkExportBeleg = null;
            try
            {
                // Every column is read with a fixed target type; a value the read cannot convert
                // throws and ends up in the catch block.
                dsFinVkExportBeleg = new DsFinVkExportBeleg
                                         {
                                             Id = _ErmittleWert<int>(datensatz,"Id"),
                                             Mandant = _ErmittleWert<byte>(datensatz,"Mandant"),
                                             Keyfili = _ErmittleWert<int>(datensatz,"KeyFili"),
                                             Filiale = _ErmittleWert<int>(datensatz,"Filiale"),
                                             Kasse = _ErmittleWert<byte>(datensatz,"Kasse"),
                                             KassenId = _ErmittleWert<string>(datensatz,"kajs_kasse_id"),
                                             Keykast = _ErmittleWert<int>(datensatz,"kajs_key_kast"),
                                             BonPos = _ErmittleWert<int>(datensatz,"BonPos"),
                                             BonNr = _ErmittleWert<string>(datensatz,"BonNr"),
                                             PosArt = _ErmittleWert<string>(datensatz,"PosArt"),
                                             GvTyp = _ErmittleWert<string>(datensatz,"GvTyp"),
                                             Datum = _ErmittleWert<DateTime>(datensatz,"kajs_erstellung"),
                                             Details = _ErmittleWert<string>(datensatz,"Details"),
                                             Artikeltext = _ErmittleWert<string>(datensatz,"ArtikelText"),
                                             PosStatus = _ErmittleWert<string>(datensatz,"PosStatus"),
                                             Artikelnummer = _ErmittleWert<string>(datensatz,"ArtikelNummer"),
                                             Gtin = _ErmittleWert<string>(datensatz,"Gtin"),
                                             Warengruppe = _ErmittleWert<string>(datensatz,"Warengruppe"),
                                             WarengruppenBez = _ErmittleWert<string>(datensatz,"WarengruppenBez"),
                                             Menge = _ErmittleWert<int>(datensatz,"Menge"),
                                             VkSoll = _ErmittleWert<decimal>(datensatz,"VkSoll"),
                                             VkAkt = _ErmittleWert<decimal>(datensatz,"VkAkt"),
                                             VkSollNetto = _ErmittleWert<decimal>(datensatz,"VkSollNetto"),
                                             VkAktGesamt = _ErmittleWert<decimal>(datensatz,"VkAktGesamt"),
                                             VkAktGesamtNetto = _ErmittleWert<decimal>(datensatz,"VkAktGesamtNetto"),
                                             VkIstGesamt = _ErmittleWert<decimal>(datensatz,"VkIstGesamt"),
                                             VkIstGesamtNetto = _ErmittleWert<decimal>(datensatz,"VkIstGesamtNetto"),
                                             PosRabatt = _ErmittleWert<decimal>(datensatz,"PosRabatt"),
                                             PosRabattNetto = _ErmittleWert<decimal>(datensatz,"PosRabattNetto"),
                                             UstId = _ErmittleWert<short>(datensatz,"UstId"),
                                             MwStPlus = _ErmittleWert<decimal>(datensatz,"MwStPlus"),
                                             MwStMinus = _ErmittleWert<decimal>(datensatz,"MwStMinus"),
                                             ZahlWaehrung = _ErmittleWert<string>(datensatz,"ZahlWaehrung"),
                                             ZahlWaehrungBetrag = _ErmittleWert<decimal>(datensatz,"ZahlWaehrungBetrag"),
                                             ZahlBetrag = _ErmittleWert<decimal>(datensatz,"ZahlBetrag"),
                                             Basispreis = _ErmittleWert<decimal>(datensatz,"BasisPreis"), 
                                             BasispreisNetto = _ErmittleWert<decimal>(datensatz,"BasisPreisNetto"),
                                             Status = ElementStatus.Unveraendert,
                                         };

                // Leihgabe und Rückware ohne Ersatz bekommen Beträge auf null gesetzt
                if (dsFinVkExportBeleg.PosArt == _LeihgabePlus || dsFinVkExportBeleg.PosArt == _LeihgabeMinus || dsFinVkExportBeleg.PosArt == _RetoureOhneErsatz)
                {             
                    // Only the price, discount, tax and base price amounts are zeroed; Menge, the
                    // texts and the keys keep their database values.
                    dsFinVkExportBeleg.VkSoll = 0.00M;
                    dsFinVkExportBeleg.VkSollNetto = 0.00M;
                    dsFinVkExportBeleg.VkAkt = 0.00M;
                    dsFinVkExportBeleg.VkAktGesamt = 0.00M;
                    dsFinVkExportBeleg.VkAktGesamtNetto = 0.00M;
                    dsFinVkExportBeleg.VkIstGesamt = 0.00M;
                    dsFinVkExportBeleg.VkIstGesamtNetto = 0.00M;
                    dsFinVkExportBeleg.PosRabatt = 0.00M;
                    dsFinVkExportBeleg.PosRabattNetto = 0.00M;
                    dsFinVkExportBeleg.MwStPlus = 0.00M;
                    dsFinVkExportBeleg.MwStMinus = 0.00M;
                    dsFinVkExportBeleg.Basispreis = 0.00M;
                    dsFinVkExportBeleg.BasispreisNetto = 0.00M;
                }

                // Art Bestellung im Table kajs bzw. GvTyp: Belegzahlung, Gutschrift, EinlGutschrift, Anzahlung, 
                // EinlAnzahlung, Gutschein, EinlGutschein, Bonrabatt, Setrabatt, Ausgabekonten, 
                // im Testsystem noch nicht im Zahlungsverfahren befüllt Artikelnummer des Referenzartikels muss als Artikelbez. verwendet werden
                if (dsFinVkExportBeleg.PosArt == _Belegzahlung || dsFinVkExportBeleg.PosArt == _Gutschrift ||
                    dsFinVkExportBeleg.PosArt == _EinlGutschrift || dsFinVkExportBeleg.PosArt == _Anzahlung ||
                    dsFinVkExportBeleg.PosArt == _EinlAnzahlung || dsFinVkExportBeleg.PosArt == _Gutschein ||
                    dsFinVkExportBeleg.PosArt == _EinlGutschein || dsFinVkExportBeleg.PosArt == _Ausgabekonten ||
                    dsFinVkExportBeleg.PosArt == _Bonrabatt || dsFinVkExportBeleg.PosArt == _Setrabatt)
                {
                    // Only for these payment, voucher, discount and expense-account position
                    // types, an empty article text is replaced by the article number.
                    if (dsFinVkExportBeleg.Artikeltext.IsEmptyOrWhiteSpace())
                    {
                        dsFinVkExportBeleg.Artikeltext = dsFinVkExportBeleg.Artikelnummer;
                    }
                }

                // Bon- und Setrabatt
                if (dsFinVkExportBeleg.PosArt == _Bonrabatt || dsFinVkExportBeleg.PosArt == _Setrabatt)
                {                                                                                            
                    // Positions ist storniert gesetzt
                    if (dsFinVkExportBeleg.PosStatus == _Storniert || dsFinVkExportBeleg.PosStatus == _BonStorniert)
                    {                                
                        // Menge ist Positiv gesetzt
                        if (dsFinVkExportBeleg.Menge > 0)
                        {                
                            // Menge mit NEGATIVEM Vorzeichen exportieren 
                            dsFinVkExportBeleg.Menge = -1 * dsFinVkExportBeleg.Menge;
                        }                
                    }
                }

                // Applies to every position type, so any row without article text falls back to
                // the article number.
                if (dsFinVkExportBeleg.Artikeltext.IsEmptyOrWhiteSpace())
                {
                    dsFinVkExportBeleg.Artikeltext = dsFinVkExportBeleg.Artikelnummer;
                }

                // Passe die KassenId so an, dass sie mit den anderen Auswertungen übereinstimmt
                dsFinVkExportBeleg.KassenId = dsFinVkExportBeleg.KassenId.PasseClientIdAn();

                // Writing happens row by row while the reader is still open, not after the whole
                // list is collected.
                _SchreibeZeilen(dsFinVkExportBeleg);


            }
            catch (Exception e)
            {
                // The exception is recorded instead of rethrown; the reading loop then sees the
                // error and stops.
                AktuelleFehlermeldungen.Add(e.Message, null);
            }            
            // May return a fully built object even after an error, if the exception came after
            // construction, for example from _SchreibeZeilen.
            return dsFinVkExportBeleg;
        }
    }
}
