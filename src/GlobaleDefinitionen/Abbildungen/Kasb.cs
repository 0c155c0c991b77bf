/*
 * Holds one row of the kasb table, a flat report for one cash closing identified by mandant,
 * key_fili, kasse and key_kast. Every column follows the same pattern as the other journal
 * records: a private field and a property whose setter passes the field and its column name to
 * CheckPropertyChanged, with no other logic. No figure is computed or cross-checked here; totals,
 * averages and VAT values are stored exactly as assigned, so the code that fills the record keeps
 * them consistent. Validation goes through one shared KasbPruefung behind the IDataErrorInfo
 * members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Kassenbericht eines Kassenabschlusses (Tabelle kasb). kasb_m_*: Anzahl, kasb_s_*: Summe, kasb_d_*: Durchschnitt.
    /// </summary>
    public class Kasb : AbbildungBasis, IAbbildung, IDataErrorInfo
    {
        /// <summary>
        /// Only four key columns: unlike kalu, kalv and kalw there is no lfdnr, so _ErmittleID
        /// yields exactly one identity per mandant, key_fili, kasse and key_kast combination.
        /// </summary>
        private byte _kasb_mandant;
        private int _kasb_key_fili;
        /// <summary>
        /// A byte key, so the till number ranges from 0 to 255.
        /// </summary>
        private byte _kasb_kasse;
        private int _kasb_key_kast;
        /// <summary>
        /// A string held alongside the byte key kasb_kasse; it is not part of the identity, and
        /// nothing here keeps the two in step.
        /// </summary>
        private string _kasb_kasse_id;
        /// <summary>
        /// The day and the von/bis bounds are independent nullable DateTimes; this class sets each
        /// without comparing them with the others.
        /// </summary>
        private DateTime? _kasb_fuer_tag;
        /// <summary>
        /// Text copies of till and branch labels stored with the report; changing them does not
        /// affect the key.
        /// </summary>
        private string _kasb_kass_bez;
        private string _kasb_fili_kurz;
        private DateTime? _kasb_von;
        private DateTime? _kasb_bis;
        /// <summary>
        /// One currency string for the whole report; none of the decimal sums below carries its own
        /// currency.
        /// </summary>
        private string _kasb_waer;
        /// <summary>
        /// From here on most columns come in pairs: an int? named kasb_m_… followed by a decimal?
        /// kasb_s_… with the same suffix. The pairing exists only through the names; the class
        /// never checks that a count and its sum are both set or both null.
        /// </summary>
        private int? _kasb_m_verkauf_artikel;
        private decimal? _kasb_s_verkauf_artikel;
        /// <summary>
        /// Same pair shape for furnituren, then the two ruecknahme pairs for artikel and
        /// furnituren.
        /// </summary>
        private int? _kasb_m_verkauf_furnituren;
        private decimal? _kasb_s_verkauf_furnituren;
        private int? _kasb_m_ruecknahme_artikel;
        private decimal? _kasb_s_ruecknahme_artikel;
        private int? _kasb_m_ruecknahme_furnituren;
        private decimal? _kasb_s_ruecknahme_furnituren;
        /// <summary>
        /// The umsatz_mandant pair is stored as given and is not built from the verkauf and
        /// ruecknahme pairs above.
        /// </summary>
        private int? _kasb_m_umsatz_mandant;
        private decimal? _kasb_s_umsatz_mandant;
        /// <summary>
        /// The _plus_ pairs begin here: gutschrift, gutschein, kundenkarte and anzahlung, each as a
        /// nullable count and a nullable sum.
        /// </summary>
        private int? _kasb_m_plus_gutschrift;
        private decimal? _kasb_s_plus_gutschrift;
        private int? _kasb_m_plus_gutschein;
        private decimal? _kasb_s_plus_gutschein;
        private int? _kasb_m_plus_kundenkarte;
        private decimal? _kasb_s_plus_kundenkarte;
        private int? _kasb_m_plus_anzahlung;
        private decimal? _kasb_s_plus_anzahlung;
        /// <summary>
        /// The _minus_ pairs follow: gutschrift, gutschein, kundenkarte, auszahlung and bonrabatt.
        /// The class keeps whatever sign the filler writes into the sums; the prefix alone does not
        /// change the stored value.
        /// </summary>
        private int? _kasb_m_minus_gutschrift;
        private decimal? _kasb_s_minus_gutschrift;
        private int? _kasb_m_minus_gutschein;
        private decimal? _kasb_s_minus_gutschein;
        private int? _kasb_m_minus_kundenkarte;
        private decimal? _kasb_s_minus_kundenkarte;
        private int? _kasb_m_minus_auszahlung;
        private decimal? _kasb_s_minus_auszahlung;
        /// <summary>
        /// kasb_m_minus_bonrabatt and kasb_s_minus_bonrabatt are separate columns from
        /// kasb_m_bonrabatt and kasb_s_bonrabatt further down; setting one pair leaves the other
        /// untouched.
        /// </summary>
        private int? _kasb_m_minus_bonrabatt;
        private decimal? _kasb_s_minus_bonrabatt;
        /// <summary>
        /// A sum with no count partner. It is not derived from any pair: setting
        /// kasb_s_verkauf_artikel to 100 leaves this value exactly as it was.
        /// </summary>
        private decimal? _kasb_s_gesamtumsatz;
        /// <summary>
        /// The plus pairs for kartengutschrift and belegzahlung, in the same int?/decimal? shape.
        /// </summary>
        private int? _kasb_m_plus_kartengutschrift;
        private decimal? _kasb_s_plus_kartengutschrift;
        private int? _kasb_m_plus_belegzahlung;
        private decimal? _kasb_s_plus_belegzahlung;
        /// <summary>
        /// Property names are used exactly as written, including the plural kartenzahlungen,
        /// because each name is also the string passed to CheckPropertyChanged and the key that
        /// callers hand to the IDataErrorInfo indexer.
        /// </summary>
        private int? _kasb_m_minus_kartenzahlungen;
        private decimal? _kasb_s_minus_kartenzahlungen;
        /// <summary>
        /// Further minus pairs: belegzahlung, lastschrift, scheck and ueberweisung, each a nullable
        /// count and sum.
        /// </summary>
        private int? _kasb_m_minus_belegzahlung;
        private decimal? _kasb_s_minus_belegzahlung;
        private int? _kasb_m_minus_lastschrift;
        private decimal? _kasb_s_minus_lastschrift;
        private int? _kasb_m_minus_scheck;
        private decimal? _kasb_s_minus_scheck;
        private int? _kasb_m_minus_ueberweisung;
        private decimal? _kasb_s_minus_ueberweisung;
        /// <summary>
        /// Four numbered pairs, frei1 to frei4, with identical types; this class gives them no
        /// meaning beyond their names.
        /// </summary>
        private int? _kasb_m_minus_frei1;
        private decimal? _kasb_s_minus_frei1;
        private int? _kasb_m_minus_frei2;
        private decimal? _kasb_s_minus_frei2;
        private int? _kasb_m_minus_frei3;
        private decimal? _kasb_s_minus_frei3;
        private int? _kasb_m_minus_frei4;
        private decimal? _kasb_s_minus_frei4;
        /// <summary>
        /// A single sum with no count, stored as assigned and not built from the minus pairs above
        /// it.
        /// </summary>
        private decimal? _kasb_s_barumsatz;
        /// <summary>
        /// Sum only; there is no kasb_m_plus_startgeld.
        /// </summary>
        private decimal? _kasb_s_plus_startgeld;
        /// <summary>
        /// The einlage, entnahme and ausgabekonto pairs follow the usual nullable count/sum shape.
        /// </summary>
        private int? _kasb_m_plus_einlage;
        private decimal? _kasb_s_plus_einlage;
        private int? _kasb_m_minus_entnahme;
        private decimal? _kasb_s_minus_entnahme;
        private int? _kasb_m_minus_ausgabekonto;
        private decimal? _kasb_s_minus_ausgabekonto;
        /// <summary>
        /// The plus_differenz and minus_differenz pairs are distinct columns from the
        /// kassendifferenz pairs declared a few fields further down.
        /// </summary>
        private int? _kasb_m_plus_differenz;
        private decimal? _kasb_s_plus_differenz;
        private int? _kasb_m_minus_differenz;
        private decimal? _kasb_s_minus_differenz;
        /// <summary>
        /// Sum only, stored as given; nothing here adds startgeld, einlage or barumsatz into it.
        /// </summary>
        private decimal? _kasb_s_bargeldbestand;
        /// <summary>
        /// The plus and minus kassendifferenz pairs are kept apart from the differenz pairs above.
        /// </summary>
        private int? _kasb_m_plus_kassendifferenz;
        private decimal? _kasb_s_plus_kassendifferenz;
        private int? _kasb_m_minus_kassendifferenz;
        private decimal? _kasb_s_minus_kassendifferenz;
        /// <summary>
        /// The abschlussentnahme pair uses the same nullable count and sum types.
        /// </summary>
        private int? _kasb_m_minus_abschlussentnahme;
        private decimal? _kasb_s_minus_abschlussentnahme;
        /// <summary>
        /// Sum only; this class does not carry the value into the startgeld field of any other
        /// record.
        /// </summary>
        private decimal? _kasb_s_neues_startgeld;
        /// <summary>
        /// A count with no sum partner.
        /// </summary>
        private int? _kasb_m_anzahl_bons;
        /// <summary>
        /// Uses the m_ prefix but is a decimal?, so a ratio fits: 25 articles over 10 receipts
        /// gives 2.5, which an int? could not hold. The class only stores the value it is given.
        /// </summary>
        private decimal? _kasb_m_artikel_pro_bon;
        /// <summary>
        /// d_ columns are nullable decimals for per-receipt and per-article values and are not
        /// recomputed when counts or sums change.
        /// </summary>
        private decimal? _kasb_d_vk_pro_bon;
        private decimal? _kasb_d_vk_pro_artikel;
        /// <summary>
        /// The overall storno pair is followed by bonstorno, artikelstorno and zahlungstorno. The
        /// overall figure is not kept equal to the sum of the three.
        /// </summary>
        private int? _kasb_m_storno;
        private decimal? _kasb_s_storno;
        private int? _kasb_m_bonstorno;
        private decimal? _kasb_s_bonstorno;
        private int? _kasb_m_artikelstorno;
        private decimal? _kasb_s_artikelstorno;
        private int? _kasb_m_zahlungstorno;
        private decimal? _kasb_s_zahlungstorno;
        /// <summary>
        /// The rabatt, bonrabatt and posrabatt pairs are stored independently; kasb_s_rabatt is not
        /// maintained as bonrabatt plus posrabatt.
        /// </summary>
        private int? _kasb_m_rabatt;
        private decimal? _kasb_s_rabatt;
        private int? _kasb_m_bonrabatt;
        private decimal? _kasb_s_bonrabatt;
        private int? _kasb_m_posrabatt;
        private decimal? _kasb_s_posrabatt;
        /// <summary>
        /// The auswahl, auswahlverkauf and auswahlruecknahme pairs, each a nullable count and sum.
        /// </summary>
        private int? _kasb_m_auswahl;
        private decimal? _kasb_s_auswahl;
        private int? _kasb_m_auswahlverkauf;
        private decimal? _kasb_s_auswahlverkauf;
        private int? _kasb_m_auswahlruecknahme;
        private decimal? _kasb_s_auswahlruecknahme;
        /// <summary>
        /// The retoure pairs with and without ersatz, and the lagerretoure pair, all in the usual
        /// shape.
        /// </summary>
        private int? _kasb_m_retoure_mit_ersatz;
        private decimal? _kasb_s_retoure_mit_ersatz;
        private int? _kasb_m_retoure_ohne_ersatz;
        private decimal? _kasb_s_retoure_ohne_ersatz;
        private int? _kasb_m_lagerretoure;
        private decimal? _kasb_s_lagerretoure;
        /// <summary>
        /// The reservierung pair is the last of the m/s pairs before the VAT sums.
        /// </summary>
        private int? _kasb_m_reservierung;
        private decimal? _kasb_s_reservierung;
        /// <summary>
        /// The three VAT sums have no counts. The saldo is stored, not computed: with zu_zahlen 19
        /// and anrechenbar 4 it keeps whatever was assigned rather than becoming 15.
        /// </summary>
        private decimal? _kasb_s_ust_zu_zahlen;
        private decimal? _kasb_s_ust_anrechenbar;
        private decimal? _kasb_s_ust_saldo;
        /// <summary>
        /// A non-nullable bool, so a fresh instance reads false until it is set.
        /// </summary>
        private bool _kasb_tagesabschluss;
        /// <summary>
        /// Non-nullable, so DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _kasb_anlagedatum;
        /// <summary>
        /// Two more nullable pairs, ausfuhrbelege and usterstattung, declared after anlagedatum;
        /// the field order mirrors the property order, not a grouping by meaning.
        /// </summary>
        private int? _kasb_m_minus_ausfuhrbelege;
        private decimal? _kasb_s_minus_ausfuhrbelege;
        private int? _kasb_m_minus_usterstattung;
        private decimal? _kasb_s_minus_usterstattung;
        /// <summary>
        /// The only count/sum pair that is not nullable: a fresh instance holds 0 and 0m here, and
        /// null cannot be stored, unlike every other kasb_m_/kasb_s_ pair.
        /// </summary>
        private int _kasb_m_rabattgutschein;
        private decimal _kasb_s_rabattgutschein;
        /// <summary>
        /// Created once for the type and shared by all Kasb instances.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KasbPruefung();

        #region IObjektBasis

        /// <summary>Keine Bedeutung.</summary>
        [IgnoreDataMember]
        public override IComparable Kennzeichen { get { return string.Empty; } }

        /// <summary>Keine Bedeutung.</summary>
        [IgnoreDataMember]
        public override object Schluessel { get { return string.Empty; } }

        /// <summary>Keine Bedeutung.</summary>
        [IgnoreDataMember]
        public override string Bezeichnung { get { return string.Empty; } }

        #endregion

        public override string ToString()
        {
            // Shows only the four key columns. Mandant 1, fili 12, kasse 3 and kast 40 give
            // "kasb_mandant 1, kasb_key_fili 12, kasb_kasse 3, kasb_key_kast 40"; none of the
            // report figures appear.
            return string.Format("kasb_mandant {0}, kasb_key_fili {1}, kasb_kasse {2}, kasb_key_kast {3}", kasb_mandant, kasb_key_fili, kasb_kasse, kasb_key_kast);
        }

        #region AbbildungBasis

        protected override Dictionary<string, object> _ErmittleID()
        {
            // Four name/value pairs read through the properties. Changing any of the four keys
            // changes the identity, while changing any report figure leaves it unchanged.
            return ErzeugeID("kasb_mandant", kasb_mandant, "kasb_key_fili", kasb_key_fili, "kasb_kasse", kasb_kasse, "kasb_key_kast", kasb_key_kast);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return kasb_mandant; } set { kasb_mandant = value; } }

        /// <summary>"kasb_mandant" (Schluessel)</summary>
        public byte kasb_mandant { get { return _kasb_mandant; } set { CheckPropertyChanged("kasb_mandant", ref _kasb_mandant, ref value); } }

        /// <summary>"kasb_key_fili" (Schluessel)</summary>
        public int kasb_key_fili { get { return _kasb_key_fili; } set { CheckPropertyChanged("kasb_key_fili", ref _kasb_key_fili, ref value); } }

        /// <summary>"kasb_kasse" (Schluessel)</summary>
        public byte kasb_kasse { get { return _kasb_kasse; } set { CheckPropertyChanged("kasb_kasse", ref _kasb_kasse, ref value); } }

        /// <summary>"kasb_key_kast" (Schluessel)</summary>
        public int kasb_key_kast { get { return _kasb_key_kast; } set { CheckPropertyChanged("kasb_key_kast", ref _kasb_key_kast, ref value); } }

        /// <summary>"kasb_kasse_id"</summary>
        [StringLaenge(50)]
        public string kasb_kasse_id { get { return _kasb_kasse_id; } set { CheckPropertyChanged("kasb_kasse_id", ref _kasb_kasse_id, ref value); } }

        /// <summary>"kasb_fuer_tag"</summary>
        public DateTime? kasb_fuer_tag { get { return _kasb_fuer_tag; } set { CheckPropertyChanged("kasb_fuer_tag", ref _kasb_fuer_tag, ref value); } }

        /// <summary>"kasb_kass_bez"</summary>
        [StringLaenge(50)]
        public string kasb_kass_bez { get { return _kasb_kass_bez; } set { CheckPropertyChanged("kasb_kass_bez", ref _kasb_kass_bez, ref value); } }

        /// <summary>"kasb_fili_kurz"</summary>
        [StringLaenge(50)]
        public string kasb_fili_kurz { get { return _kasb_fili_kurz; } set { CheckPropertyChanged("kasb_fili_kurz", ref _kasb_fili_kurz, ref value); } }

        /// <summary>"kasb_von"</summary>
        public DateTime? kasb_von { get { return _kasb_von; } set { CheckPropertyChanged("kasb_von", ref _kasb_von, ref value); } }

        /// <summary>"kasb_bis"</summary>
        public DateTime? kasb_bis { get { return _kasb_bis; } set { CheckPropertyChanged("kasb_bis", ref _kasb_bis, ref value); } }

        /// <summary>"kasb_waer"</summary>
        [StringLaenge(50)]
        public string kasb_waer { get { return _kasb_waer; } set { CheckPropertyChanged("kasb_waer", ref _kasb_waer, ref value); } }

        /// <summary>"kasb_m_verkauf_artikel"</summary>
        public int? kasb_m_verkauf_artikel { get { return _kasb_m_verkauf_artikel; } set { CheckPropertyChanged("kasb_m_verkauf_artikel", ref _kasb_m_verkauf_artikel, ref value); } }

        /// <summary>"kasb_s_verkauf_artikel"</summary>
        public decimal? kasb_s_verkauf_artikel { get { return _kasb_s_verkauf_artikel; } set { CheckPropertyChanged("kasb_s_verkauf_artikel", ref _kasb_s_verkauf_artikel, ref value); } }

        /// <summary>"kasb_m_verkauf_furnituren"</summary>
        public int? kasb_m_verkauf_furnituren { get { return _kasb_m_verkauf_furnituren; } set { CheckPropertyChanged("kasb_m_verkauf_furnituren", ref _kasb_m_verkauf_furnituren, ref value); } }

        /// <summary>"kasb_s_verkauf_furnituren"</summary>
        public decimal? kasb_s_verkauf_furnituren { get { return _kasb_s_verkauf_furnituren; } set { CheckPropertyChanged("kasb_s_verkauf_furnituren", ref _kasb_s_verkauf_furnituren, ref value); } }

        /// <summary>"kasb_m_ruecknahme_artikel"</summary>
        public int? kasb_m_ruecknahme_artikel { get { return _kasb_m_ruecknahme_artikel; } set { CheckPropertyChanged("kasb_m_ruecknahme_artikel", ref _kasb_m_ruecknahme_artikel, ref value); } }

        /// <summary>"kasb_s_ruecknahme_artikel"</summary>
        public decimal? kasb_s_ruecknahme_artikel { get { return _kasb_s_ruecknahme_artikel; } set { CheckPropertyChanged("kasb_s_ruecknahme_artikel", ref _kasb_s_ruecknahme_artikel, ref value); } }

        /// <summary>"kasb_m_ruecknahme_furnituren"</summary>
        public int? kasb_m_ruecknahme_furnituren { get { return _kasb_m_ruecknahme_furnituren; } set { CheckPropertyChanged("kasb_m_ruecknahme_furnituren", ref _kasb_m_ruecknahme_furnituren, ref value); } }

        /// <summary>"kasb_s_ruecknahme_furnituren"</summary>
        public decimal? kasb_s_ruecknahme_furnituren { get { return _kasb_s_ruecknahme_furnituren; } set { CheckPropertyChanged("kasb_s_ruecknahme_furnituren", ref _kasb_s_ruecknahme_furnituren, ref value); } }

        /// <summary>"kasb_m_umsatz_mandant"</summary>
        public int? kasb_m_umsatz_mandant { get { return _kasb_m_umsatz_mandant; } set { CheckPropertyChanged("kasb_m_umsatz_mandant", ref _kasb_m_umsatz_mandant, ref value); } }

        /// <summary>"kasb_s_umsatz_mandant"</summary>
        public decimal? kasb_s_umsatz_mandant { get { return _kasb_s_umsatz_mandant; } set { CheckPropertyChanged("kasb_s_umsatz_mandant", ref _kasb_s_umsatz_mandant, ref value); } }

        /// <summary>"kasb_m_plus_gutschrift"</summary>
        public int? kasb_m_plus_gutschrift { get { return _kasb_m_plus_gutschrift; } set { CheckPropertyChanged("kasb_m_plus_gutschrift", ref _kasb_m_plus_gutschrift, ref value); } }

        /// <summary>"kasb_s_plus_gutschrift"</summary>
        public decimal? kasb_s_plus_gutschrift { get { return _kasb_s_plus_gutschrift; } set { CheckPropertyChanged("kasb_s_plus_gutschrift", ref _kasb_s_plus_gutschrift, ref value); } }

        /// <summary>"kasb_m_plus_gutschein"</summary>
        public int? kasb_m_plus_gutschein { get { return _kasb_m_plus_gutschein; } set { CheckPropertyChanged("kasb_m_plus_gutschein", ref _kasb_m_plus_gutschein, ref value); } }

        /// <summary>"kasb_s_plus_gutschein"</summary>
        public decimal? kasb_s_plus_gutschein { get { return _kasb_s_plus_gutschein; } set { CheckPropertyChanged("kasb_s_plus_gutschein", ref _kasb_s_plus_gutschein, ref value); } }

        /// <summary>"kasb_m_plus_kundenkarte"</summary>
        public int? kasb_m_plus_kundenkarte { get { return _kasb_m_plus_kundenkarte; } set { CheckPropertyChanged("kasb_m_plus_kundenkarte", ref _kasb_m_plus_kundenkarte, ref value); } }

        /// <summary>"kasb_s_plus_kundenkarte"</summary>
        public decimal? kasb_s_plus_kundenkarte { get { return _kasb_s_plus_kundenkarte; } set { CheckPropertyChanged("kasb_s_plus_kundenkarte", ref _kasb_s_plus_kundenkarte, ref value); } }

        /// <summary>"kasb_m_plus_anzahlung"</summary>
        public int? kasb_m_plus_anzahlung { get { return _kasb_m_plus_anzahlung; } set { CheckPropertyChanged("kasb_m_plus_anzahlung", ref _kasb_m_plus_anzahlung, ref value); } }

        /// <summary>"kasb_s_plus_anzahlung"</summary>
        public decimal? kasb_s_plus_anzahlung { get { return _kasb_s_plus_anzahlung; } set { CheckPropertyChanged("kasb_s_plus_anzahlung", ref _kasb_s_plus_anzahlung, ref value); } }

        /// <summary>"kasb_m_minus_gutschrift"</summary>
        public int? kasb_m_minus_gutschrift { get { return _kasb_m_minus_gutschrift; } set { CheckPropertyChanged("kasb_m_minus_gutschrift", ref _kasb_m_minus_gutschrift, ref value); } }

        /// <summary>"kasb_s_minus_gutschrift"</summary>
        public decimal? kasb_s_minus_gutschrift { get { return _kasb_s_minus_gutschrift; } set { CheckPropertyChanged("kasb_s_minus_gutschrift", ref _kasb_s_minus_gutschrift, ref value); } }

        /// <summary>"kasb_m_minus_gutschein"</summary>
        public int? kasb_m_minus_gutschein { get { return _kasb_m_minus_gutschein; } set { CheckPropertyChanged("kasb_m_minus_gutschein", ref _kasb_m_minus_gutschein, ref value); } }

        /// <summary>"kasb_s_minus_gutschein"</summary>
        public decimal? kasb_s_minus_gutschein { get { return _kasb_s_minus_gutschein; } set { CheckPropertyChanged("kasb_s_minus_gutschein", ref _kasb_s_minus_gutschein, ref value); } }

        /// <summary>"kasb_m_minus_kundenkarte"</summary>
        public int? kasb_m_minus_kundenkarte { get { return _kasb_m_minus_kundenkarte; } set { CheckPropertyChanged("kasb_m_minus_kundenkarte", ref _kasb_m_minus_kundenkarte, ref value); } }

        /// <summary>"kasb_s_minus_kundenkarte"</summary>
        public decimal? kasb_s_minus_kundenkarte { get { return _kasb_s_minus_kundenkarte; } set { CheckPropertyChanged("kasb_s_minus_kundenkarte", ref _kasb_s_minus_kundenkarte, ref value); } }

        /// <summary>"kasb_m_minus_auszahlung"</summary>
        public int? kasb_m_minus_auszahlung { get { return _kasb_m_minus_auszahlung; } set { CheckPropertyChanged("kasb_m_minus_auszahlung", ref _kasb_m_minus_auszahlung, ref value); } }

        /// <summary>"kasb_s_minus_auszahlung"</summary>
        public decimal? kasb_s_minus_auszahlung { get { return _kasb_s_minus_auszahlung; } set { CheckPropertyChanged("kasb_s_minus_auszahlung", ref _kasb_s_minus_auszahlung, ref value); } }

        /// <summary>"kasb_m_minus_bonrabatt"</summary>
        public int? kasb_m_minus_bonrabatt { get { return _kasb_m_minus_bonrabatt; } set { CheckPropertyChanged("kasb_m_minus_bonrabatt", ref _kasb_m_minus_bonrabatt, ref value); } }

        /// <summary>"kasb_s_minus_bonrabatt"</summary>
        public decimal? kasb_s_minus_bonrabatt { get { return _kasb_s_minus_bonrabatt; } set { CheckPropertyChanged("kasb_s_minus_bonrabatt", ref _kasb_s_minus_bonrabatt, ref value); } }

        /// <summary>"kasb_s_gesamtumsatz"</summary>
        public decimal? kasb_s_gesamtumsatz { get { return _kasb_s_gesamtumsatz; } set { CheckPropertyChanged("kasb_s_gesamtumsatz", ref _kasb_s_gesamtumsatz, ref value); } }

        /// <summary>"kasb_m_plus_kartengutschrift"</summary>
        public int? kasb_m_plus_kartengutschrift { get { return _kasb_m_plus_kartengutschrift; } set { CheckPropertyChanged("kasb_m_plus_kartengutschrift", ref _kasb_m_plus_kartengutschrift, ref value); } }

        /// <summary>"kasb_s_plus_kartengutschrift"</summary>
        public decimal? kasb_s_plus_kartengutschrift { get { return _kasb_s_plus_kartengutschrift; } set { CheckPropertyChanged("kasb_s_plus_kartengutschrift", ref _kasb_s_plus_kartengutschrift, ref value); } }

        /// <summary>"kasb_m_plus_belegzahlung"</summary>
        public int? kasb_m_plus_belegzahlung { get { return _kasb_m_plus_belegzahlung; } set { CheckPropertyChanged("kasb_m_plus_belegzahlung", ref _kasb_m_plus_belegzahlung, ref value); } }

        /// <summary>"kasb_s_plus_belegzahlung"</summary>
        public decimal? kasb_s_plus_belegzahlung { get { return _kasb_s_plus_belegzahlung; } set { CheckPropertyChanged("kasb_s_plus_belegzahlung", ref _kasb_s_plus_belegzahlung, ref value); } }

        /// <summary>"kasb_m_minus_kartenzahlungen"</summary>
        public int? kasb_m_minus_kartenzahlungen { get { return _kasb_m_minus_kartenzahlungen; } set { CheckPropertyChanged("kasb_m_minus_kartenzahlungen", ref _kasb_m_minus_kartenzahlungen, ref value); } }

        /// <summary>"kasb_s_minus_kartenzahlungen"</summary>
        public decimal? kasb_s_minus_kartenzahlungen { get { return _kasb_s_minus_kartenzahlungen; } set { CheckPropertyChanged("kasb_s_minus_kartenzahlungen", ref _kasb_s_minus_kartenzahlungen, ref value); } }

        /// <summary>"kasb_m_minus_belegzahlung"</summary>
        public int? kasb_m_minus_belegzahlung { get { return _kasb_m_minus_belegzahlung; } set { CheckPropertyChanged("kasb_m_minus_belegzahlung", ref _kasb_m_minus_belegzahlung, ref value); } }

        /// <summary>"kasb_s_minus_belegzahlung"</summary>
        public decimal? kasb_s_minus_belegzahlung { get { return _kasb_s_minus_belegzahlung; } set { CheckPropertyChanged("kasb_s_minus_belegzahlung", ref _kasb_s_minus_belegzahlung, ref value); } }

        /// <summary>"kasb_m_minus_lastschrift"</summary>
        public int? kasb_m_minus_lastschrift { get { return _kasb_m_minus_lastschrift; } set { CheckPropertyChanged("kasb_m_minus_lastschrift", ref _kasb_m_minus_lastschrift, ref value); } }

        /// <summary>"kasb_s_minus_lastschrift"</summary>
        public decimal? kasb_s_minus_lastschrift { get { return _kasb_s_minus_lastschrift; } set { CheckPropertyChanged("kasb_s_minus_lastschrift", ref _kasb_s_minus_lastschrift, ref value); } }

        /// <summary>"kasb_m_minus_scheck"</summary>
        public int? kasb_m_minus_scheck { get { return _kasb_m_minus_scheck; } set { CheckPropertyChanged("kasb_m_minus_scheck", ref _kasb_m_minus_scheck, ref value); } }

        /// <summary>"kasb_s_minus_scheck"</summary>
        public decimal? kasb_s_minus_scheck { get { return _kasb_s_minus_scheck; } set { CheckPropertyChanged("kasb_s_minus_scheck", ref _kasb_s_minus_scheck, ref value); } }

        /// <summary>"kasb_m_minus_ueberweisung"</summary>
        public int? kasb_m_minus_ueberweisung { get { return _kasb_m_minus_ueberweisung; } set { CheckPropertyChanged("kasb_m_minus_ueberweisung", ref _kasb_m_minus_ueberweisung, ref value); } }

        /// <summary>"kasb_s_minus_ueberweisung"</summary>
        public decimal? kasb_s_minus_ueberweisung { get { return _kasb_s_minus_ueberweisung; } set { CheckPropertyChanged("kasb_s_minus_ueberweisung", ref _kasb_s_minus_ueberweisung, ref value); } }

        /// <summary>"kasb_m_minus_frei1"</summary>
        public int? kasb_m_minus_frei1 { get { return _kasb_m_minus_frei1; } set { CheckPropertyChanged("kasb_m_minus_frei1", ref _kasb_m_minus_frei1, ref value); } }

        /// <summary>"kasb_s_minus_frei1"</summary>
        public decimal? kasb_s_minus_frei1 { get { return _kasb_s_minus_frei1; } set { CheckPropertyChanged("kasb_s_minus_frei1", ref _kasb_s_minus_frei1, ref value); } }

        /// <summary>"kasb_m_minus_frei2"</summary>
        public int? kasb_m_minus_frei2 { get { return _kasb_m_minus_frei2; } set { CheckPropertyChanged("kasb_m_minus_frei2", ref _kasb_m_minus_frei2, ref value); } }

        /// <summary>"kasb_s_minus_frei2"</summary>
        public decimal? kasb_s_minus_frei2 { get { return _kasb_s_minus_frei2; } set { CheckPropertyChanged("kasb_s_minus_frei2", ref _kasb_s_minus_frei2, ref value); } }

        /// <summary>"kasb_m_minus_frei3"</summary>
        public int? kasb_m_minus_frei3 { get { return _kasb_m_minus_frei3; } set { CheckPropertyChanged("kasb_m_minus_frei3", ref _kasb_m_minus_frei3, ref value); } }

        /// <summary>"kasb_s_minus_frei3"</summary>
        public decimal? kasb_s_minus_frei3 { get { return _kasb_s_minus_frei3; } set { CheckPropertyChanged("kasb_s_minus_frei3", ref _kasb_s_minus_frei3, ref value); } }

        /// <summary>"kasb_m_minus_frei4"</summary>
        public int? kasb_m_minus_frei4 { get { return _kasb_m_minus_frei4; } set { CheckPropertyChanged("kasb_m_minus_frei4", ref _kasb_m_minus_frei4, ref value); } }

        /// <summary>"kasb_s_minus_frei4"</summary>
        public decimal? kasb_s_minus_frei4 { get { return _kasb_s_minus_frei4; } set { CheckPropertyChanged("kasb_s_minus_frei4", ref _kasb_s_minus_frei4, ref value); } }

        /// <summary>"kasb_s_barumsatz"</summary>
        public decimal? kasb_s_barumsatz { get { return _kasb_s_barumsatz; } set { CheckPropertyChanged("kasb_s_barumsatz", ref _kasb_s_barumsatz, ref value); } }

        /// <summary>"kasb_s_plus_startgeld"</summary>
        public decimal? kasb_s_plus_startgeld { get { return _kasb_s_plus_startgeld; } set { CheckPropertyChanged("kasb_s_plus_startgeld", ref _kasb_s_plus_startgeld, ref value); } }

        /// <summary>"kasb_m_plus_einlage"</summary>
        public int? kasb_m_plus_einlage { get { return _kasb_m_plus_einlage; } set { CheckPropertyChanged("kasb_m_plus_einlage", ref _kasb_m_plus_einlage, ref value); } }

        /// <summary>"kasb_s_plus_einlage"</summary>
        public decimal? kasb_s_plus_einlage { get { return _kasb_s_plus_einlage; } set { CheckPropertyChanged("kasb_s_plus_einlage", ref _kasb_s_plus_einlage, ref value); } }

        /// <summary>"kasb_m_minus_entnahme"</summary>
        public int? kasb_m_minus_entnahme { get { return _kasb_m_minus_entnahme; } set { CheckPropertyChanged("kasb_m_minus_entnahme", ref _kasb_m_minus_entnahme, ref value); } }

        /// <summary>"kasb_s_minus_entnahme"</summary>
        public decimal? kasb_s_minus_entnahme { get { return _kasb_s_minus_entnahme; } set { CheckPropertyChanged("kasb_s_minus_entnahme", ref _kasb_s_minus_entnahme, ref value); } }

        /// <summary>"kasb_m_minus_ausgabekonto"</summary>
        public int? kasb_m_minus_ausgabekonto { get { return _kasb_m_minus_ausgabekonto; } set { CheckPropertyChanged("kasb_m_minus_ausgabekonto", ref _kasb_m_minus_ausgabekonto, ref value); } }

        /// <summary>"kasb_s_minus_ausgabekonto"</summary>
        public decimal? kasb_s_minus_ausgabekonto { get { return _kasb_s_minus_ausgabekonto; } set { CheckPropertyChanged("kasb_s_minus_ausgabekonto", ref _kasb_s_minus_ausgabekonto, ref value); } }

        /// <summary>"kasb_m_plus_differenz"</summary>
        public int? kasb_m_plus_differenz { get { return _kasb_m_plus_differenz; } set { CheckPropertyChanged("kasb_m_plus_differenz", ref _kasb_m_plus_differenz, ref value); } }

        /// <summary>"kasb_s_plus_differenz"</summary>
        public decimal? kasb_s_plus_differenz { get { return _kasb_s_plus_differenz; } set { CheckPropertyChanged("kasb_s_plus_differenz", ref _kasb_s_plus_differenz, ref value); } }

        /// <summary>"kasb_m_minus_differenz"</summary>
        public int? kasb_m_minus_differenz { get { return _kasb_m_minus_differenz; } set { CheckPropertyChanged("kasb_m_minus_differenz", ref _kasb_m_minus_differenz, ref value); } }

        /// <summary>"kasb_s_minus_differenz"</summary>
        public decimal? kasb_s_minus_differenz { get { return _kasb_s_minus_differenz; } set { CheckPropertyChanged("kasb_s_minus_differenz", ref _kasb_s_minus_differenz, ref value); } }

        /// <summary>"kasb_s_bargeldbestand"</summary>
        public decimal? kasb_s_bargeldbestand { get { return _kasb_s_bargeldbestand; } set { CheckPropertyChanged("kasb_s_bargeldbestand", ref _kasb_s_bargeldbestand, ref value); } }

        /// <summary>"kasb_m_plus_kassendifferenz"</summary>
        public int? kasb_m_plus_kassendifferenz { get { return _kasb_m_plus_kassendifferenz; } set { CheckPropertyChanged("kasb_m_plus_kassendifferenz", ref _kasb_m_plus_kassendifferenz, ref value); } }

        /// <summary>"kasb_s_plus_kassendifferenz"</summary>
        public decimal? kasb_s_plus_kassendifferenz { get { return _kasb_s_plus_kassendifferenz; } set { CheckPropertyChanged("kasb_s_plus_kassendifferenz", ref _kasb_s_plus_kassendifferenz, ref value); } }

        /// <summary>"kasb_m_minus_kassendifferenz"</summary>
        public int? kasb_m_minus_kassendifferenz { get { return _kasb_m_minus_kassendifferenz; } set { CheckPropertyChanged("kasb_m_minus_kassendifferenz", ref _kasb_m_minus_kassendifferenz, ref value); } }

        /// <summary>"kasb_s_minus_kassendifferenz"</summary>
        public decimal? kasb_s_minus_kassendifferenz { get { return _kasb_s_minus_kassendifferenz; } set { CheckPropertyChanged("kasb_s_minus_kassendifferenz", ref _kasb_s_minus_kassendifferenz, ref value); } }

        /// <summary>"kasb_m_minus_abschlussentnahme"</summary>
        public int? kasb_m_minus_abschlussentnahme { get { return _kasb_m_minus_abschlussentnahme; } set { CheckPropertyChanged("kasb_m_minus_abschlussentnahme", ref _kasb_m_minus_abschlussentnahme, ref value); } }

        /// <summary>"kasb_s_minus_abschlussentnahme"</summary>
        public decimal? kasb_s_minus_abschlussentnahme { get { return _kasb_s_minus_abschlussentnahme; } set { CheckPropertyChanged("kasb_s_minus_abschlussentnahme", ref _kasb_s_minus_abschlussentnahme, ref value); } }

        /// <summary>"kasb_s_neues_startgeld"</summary>
        public decimal? kasb_s_neues_startgeld { get { return _kasb_s_neues_startgeld; } set { CheckPropertyChanged("kasb_s_neues_startgeld", ref _kasb_s_neues_startgeld, ref value); } }

        /// <summary>"kasb_m_anzahl_bons"</summary>
        public int? kasb_m_anzahl_bons { get { return _kasb_m_anzahl_bons; } set { CheckPropertyChanged("kasb_m_anzahl_bons", ref _kasb_m_anzahl_bons, ref value); } }

        /// <summary>"kasb_m_artikel_pro_bon"</summary>
        public decimal? kasb_m_artikel_pro_bon { get { return _kasb_m_artikel_pro_bon; } set { CheckPropertyChanged("kasb_m_artikel_pro_bon", ref _kasb_m_artikel_pro_bon, ref value); } }

        /// <summary>"kasb_d_vk_pro_bon"</summary>
        public decimal? kasb_d_vk_pro_bon { get { return _kasb_d_vk_pro_bon; } set { CheckPropertyChanged("kasb_d_vk_pro_bon", ref _kasb_d_vk_pro_bon, ref value); } }

        /// <summary>"kasb_d_vk_pro_artikel"</summary>
        public decimal? kasb_d_vk_pro_artikel { get { return _kasb_d_vk_pro_artikel; } set { CheckPropertyChanged("kasb_d_vk_pro_artikel", ref _kasb_d_vk_pro_artikel, ref value); } }

        /// <summary>"kasb_m_storno"</summary>
        public int? kasb_m_storno { get { return _kasb_m_storno; } set { CheckPropertyChanged("kasb_m_storno", ref _kasb_m_storno, ref value); } }

        /// <summary>"kasb_s_storno"</summary>
        public decimal? kasb_s_storno { get { return _kasb_s_storno; } set { CheckPropertyChanged("kasb_s_storno", ref _kasb_s_storno, ref value); } }

        /// <summary>"kasb_m_bonstorno"</summary>
        public int? kasb_m_bonstorno { get { return _kasb_m_bonstorno; } set { CheckPropertyChanged("kasb_m_bonstorno", ref _kasb_m_bonstorno, ref value); } }

        /// <summary>"kasb_s_bonstorno"</summary>
        public decimal? kasb_s_bonstorno { get { return _kasb_s_bonstorno; } set { CheckPropertyChanged("kasb_s_bonstorno", ref _kasb_s_bonstorno, ref value); } }

        /// <summary>"kasb_m_artikelstorno"</summary>
        public int? kasb_m_artikelstorno { get { return _kasb_m_artikelstorno; } set { CheckPropertyChanged("kasb_m_artikelstorno", ref _kasb_m_artikelstorno, ref value); } }

        /// <summary>"kasb_s_artikelstorno"</summary>
        public decimal? kasb_s_artikelstorno { get { return _kasb_s_artikelstorno; } set { CheckPropertyChanged("kasb_s_artikelstorno", ref _kasb_s_artikelstorno, ref value); } }

        /// <summary>"kasb_m_zahlungstorno"</summary>
        public int? kasb_m_zahlungstorno { get { return _kasb_m_zahlungstorno; } set { CheckPropertyChanged("kasb_m_zahlungstorno", ref _kasb_m_zahlungstorno, ref value); } }

        /// <summary>"kasb_s_zahlungstorno"</summary>
        public decimal? kasb_s_zahlungstorno { get { return _kasb_s_zahlungstorno; } set { CheckPropertyChanged("kasb_s_zahlungstorno", ref _kasb_s_zahlungstorno, ref value); } }

        /// <summary>"kasb_m_rabatt"</summary>
        public int? kasb_m_rabatt { get { return _kasb_m_rabatt; } set { CheckPropertyChanged("kasb_m_rabatt", ref _kasb_m_rabatt, ref value); } }

        /// <summary>"kasb_s_rabatt"</summary>
        public decimal? kasb_s_rabatt { get { return _kasb_s_rabatt; } set { CheckPropertyChanged("kasb_s_rabatt", ref _kasb_s_rabatt, ref value); } }

        /// <summary>"kasb_m_bonrabatt"</summary>
        public int? kasb_m_bonrabatt { get { return _kasb_m_bonrabatt; } set { CheckPropertyChanged("kasb_m_bonrabatt", ref _kasb_m_bonrabatt, ref value); } }

        /// <summary>"kasb_s_bonrabatt"</summary>
        public decimal? kasb_s_bonrabatt { get { return _kasb_s_bonrabatt; } set { CheckPropertyChanged("kasb_s_bonrabatt", ref _kasb_s_bonrabatt, ref value); } }

        /// <summary>"kasb_m_posrabatt"</summary>
        public int? kasb_m_posrabatt { get { return _kasb_m_posrabatt; } set { CheckPropertyChanged("kasb_m_posrabatt", ref _kasb_m_posrabatt, ref value); } }

        /// <summary>"kasb_s_posrabatt"</summary>
        public decimal? kasb_s_posrabatt { get { return _kasb_s_posrabatt; } set { CheckPropertyChanged("kasb_s_posrabatt", ref _kasb_s_posrabatt, ref value); } }

        /// <summary>"kasb_m_auswahl"</summary>
        public int? kasb_m_auswahl { get { return _kasb_m_auswahl; } set { CheckPropertyChanged("kasb_m_auswahl", ref _kasb_m_auswahl, ref value); } }

        /// <summary>"kasb_s_auswahl"</summary>
        public decimal? kasb_s_auswahl { get { return _kasb_s_auswahl; } set { CheckPropertyChanged("kasb_s_auswahl", ref _kasb_s_auswahl, ref value); } }

        /// <summary>"kasb_m_auswahlverkauf"</summary>
        public int? kasb_m_auswahlverkauf { get { return _kasb_m_auswahlverkauf; } set { CheckPropertyChanged("kasb_m_auswahlverkauf", ref _kasb_m_auswahlverkauf, ref value); } }

        /// <summary>"kasb_s_auswahlverkauf"</summary>
        public decimal? kasb_s_auswahlverkauf { get { return _kasb_s_auswahlverkauf; } set { CheckPropertyChanged("kasb_s_auswahlverkauf", ref _kasb_s_auswahlverkauf, ref value); } }

        /// <summary>"kasb_m_auswahlruecknahme"</summary>
        public int? kasb_m_auswahlruecknahme { get { return _kasb_m_auswahlruecknahme; } set { CheckPropertyChanged("kasb_m_auswahlruecknahme", ref _kasb_m_auswahlruecknahme, ref value); } }

        /// <summary>"kasb_s_auswahlruecknahme"</summary>
        public decimal? kasb_s_auswahlruecknahme { get { return _kasb_s_auswahlruecknahme; } set { CheckPropertyChanged("kasb_s_auswahlruecknahme", ref _kasb_s_auswahlruecknahme, ref value); } }

        /// <summary>"kasb_m_retoure_mit_ersatz"</summary>
        public int? kasb_m_retoure_mit_ersatz { get { return _kasb_m_retoure_mit_ersatz; } set { CheckPropertyChanged("kasb_m_retoure_mit_ersatz", ref _kasb_m_retoure_mit_ersatz, ref value); } }

        /// <summary>"kasb_s_retoure_mit_ersatz"</summary>
        public decimal? kasb_s_retoure_mit_ersatz { get { return _kasb_s_retoure_mit_ersatz; } set { CheckPropertyChanged("kasb_s_retoure_mit_ersatz", ref _kasb_s_retoure_mit_ersatz, ref value); } }

        /// <summary>"kasb_m_retoure_ohne_ersatz"</summary>
        public int? kasb_m_retoure_ohne_ersatz { get { return _kasb_m_retoure_ohne_ersatz; } set { CheckPropertyChanged("kasb_m_retoure_ohne_ersatz", ref _kasb_m_retoure_ohne_ersatz, ref value); } }

        /// <summary>"kasb_s_retoure_ohne_ersatz"</summary>
        public decimal? kasb_s_retoure_ohne_ersatz { get { return _kasb_s_retoure_ohne_ersatz; } set { CheckPropertyChanged("kasb_s_retoure_ohne_ersatz", ref _kasb_s_retoure_ohne_ersatz, ref value); } }

        /// <summary>"kasb_m_lagerretoure"</summary>
        public int? kasb_m_lagerretoure { get { return _kasb_m_lagerretoure; } set { CheckPropertyChanged("kasb_m_lagerretoure", ref _kasb_m_lagerretoure, ref value); } }

        /// <summary>"kasb_s_lagerretoure"</summary>
        public decimal? kasb_s_lagerretoure { get { return _kasb_s_lagerretoure; } set { CheckPropertyChanged("kasb_s_lagerretoure", ref _kasb_s_lagerretoure, ref value); } }

        /// <summary>"kasb_m_reservierung"</summary>
        public int? kasb_m_reservierung { get { return _kasb_m_reservierung; } set { CheckPropertyChanged("kasb_m_reservierung", ref _kasb_m_reservierung, ref value); } }

        /// <summary>"kasb_s_reservierung"</summary>
        public decimal? kasb_s_reservierung { get { return _kasb_s_reservierung; } set { CheckPropertyChanged("kasb_s_reservierung", ref _kasb_s_reservierung, ref value); } }

        /// <summary>"kasb_s_ust_zu_zahlen"</summary>
        public decimal? kasb_s_ust_zu_zahlen { get { return _kasb_s_ust_zu_zahlen; } set { CheckPropertyChanged("kasb_s_ust_zu_zahlen", ref _kasb_s_ust_zu_zahlen, ref value); } }

        /// <summary>"kasb_s_ust_anrechenbar"</summary>
        public decimal? kasb_s_ust_anrechenbar { get { return _kasb_s_ust_anrechenbar; } set { CheckPropertyChanged("kasb_s_ust_anrechenbar", ref _kasb_s_ust_anrechenbar, ref value); } }

        /// <summary>"kasb_s_ust_saldo"</summary>
        public decimal? kasb_s_ust_saldo { get { return _kasb_s_ust_saldo; } set { CheckPropertyChanged("kasb_s_ust_saldo", ref _kasb_s_ust_saldo, ref value); } }

        /// <summary>"kasb_tagesabschluss"</summary>
        public bool kasb_tagesabschluss { get { return _kasb_tagesabschluss; } set { CheckPropertyChanged("kasb_tagesabschluss", ref _kasb_tagesabschluss, ref value); } }

        /// <summary>"kasb_anlagedatum"</summary>
        public DateTime kasb_anlagedatum { get { return _kasb_anlagedatum; } set { CheckPropertyChanged("kasb_anlagedatum", ref _kasb_anlagedatum, ref value); } }

        /// <summary>"kasb_m_minus_ausfuhrbelege"</summary>
        public int? kasb_m_minus_ausfuhrbelege { get { return _kasb_m_minus_ausfuhrbelege; } set { CheckPropertyChanged("kasb_m_minus_ausfuhrbelege", ref _kasb_m_minus_ausfuhrbelege, ref value); } }

        /// <summary>"kasb_s_minus_ausfuhrbelege"</summary>
        public decimal? kasb_s_minus_ausfuhrbelege { get { return _kasb_s_minus_ausfuhrbelege; } set { CheckPropertyChanged("kasb_s_minus_ausfuhrbelege", ref _kasb_s_minus_ausfuhrbelege, ref value); } }

        /// <summary>"kasb_m_minus_usterstattung"</summary>
        public int? kasb_m_minus_usterstattung { get { return _kasb_m_minus_usterstattung; } set { CheckPropertyChanged("kasb_m_minus_usterstattung", ref _kasb_m_minus_usterstattung, ref value); } }

        /// <summary>"kasb_s_minus_usterstattung"</summary>
        public decimal? kasb_s_minus_usterstattung { get { return _kasb_s_minus_usterstattung; } set { CheckPropertyChanged("kasb_s_minus_usterstattung", ref _kasb_s_minus_usterstattung, ref value); } }

        /// <summary>"kasb_m_rabattgutschein"</summary>
        public int kasb_m_rabattgutschein { get { return _kasb_m_rabattgutschein; } set { CheckPropertyChanged("kasb_m_rabattgutschein", ref _kasb_m_rabattgutschein, ref value); } }

        /// <summary>"kasb_s_rabattgutschein"</summary>
        public decimal kasb_s_rabattgutschein { get { return _kasb_s_rabattgutschein; } set { CheckPropertyChanged("kasb_s_rabattgutschein", ref _kasb_s_rabattgutschein, ref value); } }

        #region IDataErrorInfo

        /// <summary>
        /// The empty column name asks ErmittleFehlermeldung for the record-level message from the
        /// shared KasbPruefung.
        /// </summary>
        public string Error { get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); } }

        /// <summary>
        /// Per-column message. The name is passed through unchanged, so callers must use the exact
        /// property names, such as kasb_m_minus_kartenzahlungen.
        /// </summary>
        public string this[string columnName] { get { return ErmittleFehlermeldung(columnName, _Pruefung, this); } }

        #endregion
    }
}
