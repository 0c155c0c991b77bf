/*
 * Maps one voucher row, covering the issuing and redeeming branch and register, status, lifecycle
 * dates, amounts, person references and receipt references. Each column property reads its backing
 * field and writes through the base class's CheckPropertyChanged under its lower-case column name,
 * and Mandant goes through guts_mandant. The identity combines guts_mandant, guts_key_guts and
 * guts_key_guta. Validation takes the same IDataErrorInfo route as Gutr, handing one shared
 * GutsPruefung instance and this object to the base's ErmittleFehlermeldung.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Gutschein (Tabelle guts).
    /// </summary>
    public class Guts : AbbildungBasis, IAbbildung, IDataErrorInfo
    {
        /// <summary>
        /// Non-nullable fields hold zero, false or DateTime.MinValue until they are set. Fields
        /// declared with ? stay null until set, so the sale, redemption and blocking details can
        /// each be absent.
        /// </summary>
        private int _guts_key_guts;
        private int _guts_key_guta;
        private byte _guts_mandant;
        private string _guts_nummer;
        private int _guts_key_fili;
        /// <summary>
        /// The issuing branch guts_key_fili and register guts_kasse always hold a value. The
        /// redeeming branch and register are nullable and stay null until filled.
        /// </summary>
        private int? _guts_key_fili_eingeloest;
        /// <summary>
        /// A byte, like ExportKassenJournal.KassenNr, so register numbers range from 0 to 255.
        /// </summary>
        private byte _guts_kasse;
        private byte? _guts_kasse_eingeloest;
        /// <summary>
        /// A raw byte for which this class defines no named values.
        /// </summary>
        private byte _guts_status;
        /// <summary>
        /// guts_erzeugt and guts_gueltig_von always hold a date. guts_gueltig_bis, guts_verkauft,
        /// guts_eingeloest and guts_gesperrt are nullable, so each of them can be absent on its
        /// own.
        /// </summary>
        private DateTime _guts_erzeugt;
        private DateTime _guts_gueltig_von;
        private DateTime? _guts_gueltig_bis;
        private DateTime? _guts_verkauft;
        private DateTime? _guts_eingeloest;
        private DateTime? _guts_gesperrt;
        /// <summary>
        /// The sale and redemption counterparts are nullable ints and stay null until set.
        /// </summary>
        private int? _guts_verkauft_an;
        private int? _guts_eingeloest_von;
        /// <summary>
        /// guts_betrag_erstellt, guts_betrag_eingeloest and guts_startwert are decimals, so sums of
        /// amounts stay exact in base ten; for example, 0.10 plus 0.20 is exactly 0.30. Nothing in
        /// this class ties the three values together.
        /// </summary>
        private decimal _guts_betrag_erstellt;
        private decimal _guts_betrag_eingeloest;
        /// <summary>
        /// guts_erzeugt_von and guts_gesperrt_von are short, while the sale and redemption person
        /// fields are int?, so these user references have different ranges and nullability.
        /// </summary>
        private short _guts_erzeugt_von;
        private int? _guts_verkauft_von_pers;
        private int? _guts_eingeloest_von_pers;
        private short? _guts_gesperrt_von;
        private string _guts_bemerkung;
        /// <summary>
        /// A nullable bool with three states: true, false, or null while unset.
        /// </summary>
        private bool? _guts_fuer_verkauf;
        private short _guts_editor;
        private DateTime _guts_editdat;
        /// <summary>
        /// guts_mwst is a plain bool and reads false until set.
        /// </summary>
        private bool _guts_mwst;
        private decimal _guts_startwert;
        /// <summary>
        /// guts_key_kast and guts_bonnr are nullable ints, and guts_kassenbonnummer is a string
        /// that may be null, so each of them can be empty independently.
        /// </summary>
        private int? _guts_key_kast;
        private int? _guts_bonnr;
        private string _guts_kassenbonnummer;
        /// <summary>
        /// guts_aktion and guts_gutscheintyp are raw bytes, and this class defines no named values
        /// for them.
        /// </summary>
        private byte _guts_aktion;
        private byte _guts_gutscheintyp;
        /// <summary>
        /// A single static GutsPruefung instance, created with the type, serves every Guts object.
        /// </summary>
        private static readonly IPruefung _Pruefung = new GutsPruefung();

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

        /// <summary>
        /// Leaves out guts_mandant even though it is part of the identity. For example, key 7, type
        /// 2 and number "A1" give "guts_key_guts 7, guts_key_guta 2, guts_nummer A1", and a null
        /// guts_nummer prints as empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("guts_key_guts {0}, guts_key_guta {1}, guts_nummer {2}", guts_key_guts, guts_key_guta, guts_nummer);
        }

        #region AbbildungBasis

        /// <summary>
        /// Builds the identity from three pairs in this order: guts_mandant, guts_key_guts,
        /// guts_key_guta. Changing guts_key_guta therefore changes the identity even when
        /// guts_key_guts stays the same, and setting Mandant does too, because it runs the
        /// guts_mandant setter.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return ErzeugeID("guts_mandant", guts_mandant, "guts_key_guts", guts_key_guts, "guts_key_guta", guts_key_guta);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return guts_mandant; } set { guts_mandant = value; } }

        /// <summary>"guts_key_guts" (Schluessel)</summary>
        public int guts_key_guts { get { return _guts_key_guts; } set { CheckPropertyChanged("guts_key_guts", ref _guts_key_guts, ref value); } }

        /// <summary>"guts_key_guta" (Schluessel)</summary>
        public int guts_key_guta { get { return _guts_key_guta; } set { CheckPropertyChanged("guts_key_guta", ref _guts_key_guta, ref value); } }

        /// <summary>"guts_mandant" (Schluessel)</summary>
        public byte guts_mandant { get { return _guts_mandant; } set { CheckPropertyChanged("guts_mandant", ref _guts_mandant, ref value); } }

        /// <summary>"guts_nummer"</summary>
        [StringLaenge(50)]
        public string guts_nummer { get { return _guts_nummer; } set { CheckPropertyChanged("guts_nummer", ref _guts_nummer, ref value); } }

        /// <summary>"guts_key_fili"</summary>
        public int guts_key_fili { get { return _guts_key_fili; } set { CheckPropertyChanged("guts_key_fili", ref _guts_key_fili, ref value); } }

        /// <summary>"guts_key_fili_eingeloest"</summary>
        public int? guts_key_fili_eingeloest { get { return _guts_key_fili_eingeloest; } set { CheckPropertyChanged("guts_key_fili_eingeloest", ref _guts_key_fili_eingeloest, ref value); } }

        /// <summary>"guts_Kasse"</summary>
        public byte guts_kasse { get { return _guts_kasse; } set { CheckPropertyChanged("guts_kasse", ref _guts_kasse, ref value); } }

        /// <summary>"guts_kasse_eingeloest"</summary>
        public byte? guts_kasse_eingeloest { get { return _guts_kasse_eingeloest; } set { CheckPropertyChanged("guts_kasse_eingeloest", ref _guts_kasse_eingeloest, ref value); } }

        /// <summary>"guts_Status"</summary>
        public byte guts_status { get { return _guts_status; } set { CheckPropertyChanged("guts_status", ref _guts_status, ref value); } }

        /// <summary>"guts_erzeugt"</summary>
        public DateTime guts_erzeugt { get { return _guts_erzeugt; } set { CheckPropertyChanged("guts_erzeugt", ref _guts_erzeugt, ref value); } }

        /// <summary>"guts_gueltig_von"</summary>
        public DateTime guts_gueltig_von { get { return _guts_gueltig_von; } set { CheckPropertyChanged("guts_gueltig_von", ref _guts_gueltig_von, ref value); } }

        /// <summary>"guts_gueltig_bis"</summary>
        public DateTime? guts_gueltig_bis { get { return _guts_gueltig_bis; } set { CheckPropertyChanged("guts_gueltig_bis", ref _guts_gueltig_bis, ref value); } }

        /// <summary>"guts_verkauft"</summary>
        public DateTime? guts_verkauft { get { return _guts_verkauft; } set { CheckPropertyChanged("guts_verkauft", ref _guts_verkauft, ref value); } }

        /// <summary>"guts_eingeloest"</summary>
        public DateTime? guts_eingeloest { get { return _guts_eingeloest; } set { CheckPropertyChanged("guts_eingeloest", ref _guts_eingeloest, ref value); } }

        /// <summary>"guts_gesperrt"</summary>
        public DateTime? guts_gesperrt { get { return _guts_gesperrt; } set { CheckPropertyChanged("guts_gesperrt", ref _guts_gesperrt, ref value); } }

        /// <summary>"guts_verkauft_an"</summary>
        public int? guts_verkauft_an { get { return _guts_verkauft_an; } set { CheckPropertyChanged("guts_verkauft_an", ref _guts_verkauft_an, ref value); } }

        /// <summary>"guts_eingeloest_von"</summary>
        public int? guts_eingeloest_von { get { return _guts_eingeloest_von; } set { CheckPropertyChanged("guts_eingeloest_von", ref _guts_eingeloest_von, ref value); } }

        /// <summary>"guts_Betrag_erstellt"</summary>
        public decimal guts_betrag_erstellt { get { return _guts_betrag_erstellt; } set { CheckPropertyChanged("guts_betrag_erstellt", ref _guts_betrag_erstellt, ref value); } }

        /// <summary>"guts_betrag_eingeloest"</summary>
        public decimal guts_betrag_eingeloest { get { return _guts_betrag_eingeloest; } set { CheckPropertyChanged("guts_betrag_eingeloest", ref _guts_betrag_eingeloest, ref value); } }

        /// <summary>"guts_erzeugt_von"</summary>
        public short guts_erzeugt_von { get { return _guts_erzeugt_von; } set { CheckPropertyChanged("guts_erzeugt_von", ref _guts_erzeugt_von, ref value); } }

        /// <summary>"guts_verkauft_von_pers"</summary>
        public int? guts_verkauft_von_pers { get { return _guts_verkauft_von_pers; } set { CheckPropertyChanged("guts_verkauft_von_pers", ref _guts_verkauft_von_pers, ref value); } }

        /// <summary>"guts_eingeloest_von_pers"</summary>
        public int? guts_eingeloest_von_pers { get { return _guts_eingeloest_von_pers; } set { CheckPropertyChanged("guts_eingeloest_von_pers", ref _guts_eingeloest_von_pers, ref value); } }

        /// <summary>"guts_gesperrt_von"</summary>
        public short? guts_gesperrt_von { get { return _guts_gesperrt_von; } set { CheckPropertyChanged("guts_gesperrt_von", ref _guts_gesperrt_von, ref value); } }

        /// <summary>"guts_Bemerkung"</summary>
        [StringLaenge(250)]
        public string guts_bemerkung { get { return _guts_bemerkung; } set { CheckPropertyChanged("guts_bemerkung", ref _guts_bemerkung, ref value); } }

        /// <summary>"guts_fuer_verkauf"</summary>
        public bool? guts_fuer_verkauf { get { return _guts_fuer_verkauf; } set { CheckPropertyChanged("guts_fuer_verkauf", ref _guts_fuer_verkauf, ref value); } }

        /// <summary>"guts_editor"</summary>
        public short guts_editor { get { return _guts_editor; } set { CheckPropertyChanged("guts_editor", ref _guts_editor, ref value); } }

        /// <summary>"guts_Editdat"</summary>
        public DateTime guts_editdat { get { return _guts_editdat; } set { CheckPropertyChanged("guts_editdat", ref _guts_editdat, ref value); } }

        /// <summary>"guts_mwst"</summary>
        public bool guts_mwst { get { return _guts_mwst; } set { CheckPropertyChanged("guts_mwst", ref _guts_mwst, ref value); } }

        /// <summary>"guts_startwert"</summary>
        public decimal guts_startwert { get { return _guts_startwert; } set { CheckPropertyChanged("guts_startwert", ref _guts_startwert, ref value); } }

        /// <summary>"guts_key_kast"</summary>
        public int? guts_key_kast { get { return _guts_key_kast; } set { CheckPropertyChanged("guts_key_kast", ref _guts_key_kast, ref value); } }

        /// <summary>"guts_bonnr"</summary>
        public int? guts_bonnr { get { return _guts_bonnr; } set { CheckPropertyChanged("guts_bonnr", ref _guts_bonnr, ref value); } }

        /// <summary>"guts_kassenbonnummer"</summary>
        [StringLaenge(50)]
        public string guts_kassenbonnummer { get { return _guts_kassenbonnummer; } set { CheckPropertyChanged("guts_kassenbonnummer", ref _guts_kassenbonnummer, ref value); } }

        /// <summary>"guts_aktion"</summary>
        public byte guts_aktion { get { return _guts_aktion; } set { CheckPropertyChanged("guts_aktion", ref _guts_aktion, ref value); } }

        /// <summary>"guts_gutscheintyp"</summary>
        public byte guts_gutscheintyp { get { return _guts_gutscheintyp; } set { CheckPropertyChanged("guts_gutscheintyp", ref _guts_gutscheintyp, ref value); } }

        #region IDataErrorInfo

        /// <summary>
        /// Gives the object-level error text by passing string.Empty in place of a column name,
        /// along with _Pruefung and this object, which is what separates this call from the
        /// indexer.
        /// </summary>
        public string Error { get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); } }

        /// <summary>
        /// Gives the error text for one property. columnName, for example "guts_betrag_eingeloest",
        /// is passed on unchanged to ErmittleFehlermeldung together with the shared validator and
        /// this object.
        /// </summary>
        public string this[string columnName] { get { return ErmittleFehlermeldung(columnName, _Pruefung, this); } }

        #endregion
    }
}
