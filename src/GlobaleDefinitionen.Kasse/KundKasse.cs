/*
 * Holds one customer record together with its addresses and contact persons, with every setter
 * going through the base CheckPropertyChanged, so a property is written and PropertyChanged raised
 * only on a real change. The identity given to the base class is kund_key_kund alone. Addresses
 * and contacts sit in two lists whose getters never return null: a null list is replaced by a new
 * empty one on the next read. Changes inside those lists raise no event here; only replacing a
 * whole list does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen.Kasse
{
    /// <summary>
    /// Kunde, wie ihn die Kasse anlegt oder aendert (Parameter von dbo.Sp_ImpKassKunde), mit seinen Adressen und Ansprechpartnern.
    /// </summary>
    public class KundKasse : AbbildungBasis, IAbbildung
    {
        /// <summary>
        /// Sole identity field; ErzeugeID receives one name/value pair, e.g. key 15 gives
        /// {kund_key_kund: 15}.
        /// </summary>
        private int _kund_key_kund;
        private string _kund_spr;
        /// <summary>
        /// A decimal that ToString prints through string.Format, which uses the current culture and
        /// keeps the stored scale, so 1001.50m appears as 1001,50 under a German culture. Decimal
        /// equality ignores scale, so setting 1001.5m after 1001.50m raises no event and the field
        /// keeps 1001.50.
        /// </summary>
        private decimal _kund_kund;
        private string _kund_kurz;
        private string _kund_memo;
        /// <summary>
        /// Nullable DateTime; equality looks at ticks only, so the same instant with another
        /// DateTimeKind is not a change.
        /// </summary>
        private DateTime? _kund_geb;
        private bool _kund_kunkarte;
        private byte? _kund_zahlungsart;
        private short _kund_editor;
        private DateTime _kund_editdat;
        /// <summary>
        /// For nullable decimals, null and 0 are different values, so setting 0 after null is a
        /// change and raises PropertyChanged.
        /// </summary>
        private decimal? _kund_rabattsatz;
        private decimal? _kund_rabatt;
        private string _kund_verbundnr;
        private string _kund_kundenkarte;
        private short? _kund_deleditor;
        private DateTime? _kund_deldat;
        private string _kund_eigenschaft1;
        private string _kund_eigenschaft2;
        private string _kund_eigenschaft3;
        private string _kund_eigenschaft4;
        private string _kund_eigenschaft5;
        private string _kund_konzernnr;
        private DateTime? _kund_dat_erstkauf;
        private int? _kund_total_menge;
        private decimal? _kund_total_umsatz;
        private string _kund_ust_ident;
        private bool _kund_no_mailing;
        private decimal? _kund_limit;
        /// <summary>
        /// A plain int outside the identity, so two records that differ only here have equal ID
        /// dictionaries.
        /// </summary>
        private int _kund_key_fili;
        /// <summary>
        /// Starts as an empty list. The setter keeps the reference it is given rather than copying
        /// it, so later edits through the caller's list show up here without any PropertyChanged
        /// event. Assigning the same list instance again is not a change, because lists compare by
        /// reference.
        /// </summary>
        private IList<AdreKasse> _Adressen = new List<AdreKasse>();
        /// <summary>
        /// Same rules as the address list: if set to null, the setter stores null and raises an
        /// event, and the next read of Ansprechpartner silently creates a new empty list without a
        /// second event.
        /// </summary>
        private IList<KdapKasse> _Ansprechpartner = new List<KdapKasse>();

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
        /// Shows the identity field, the customer number and the short name; a null kund_kurz
        /// prints as empty text.
        /// </summary>
        public override string ToString()
        {
            // With key 15, kund_kund 1001m and kurz "AB", the result is "kund_key_kund 15,
            // kund_kund 1001, kund_kurz AB".
            return string.Format("kund_key_kund {0}, kund_kund {1}, kund_kurz {2}", kund_key_kund, kund_kund, kund_kurz);
        }

        #region AbbildungBasis

        /// <summary>
        /// Only the key field is used, so the lists and all other fields play no part in the
        /// identity.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            // Two arguments, an even count, so no "ID" entry is added; a single argument without a
            // name would be stored under "ID" instead.
            return ErzeugeID("kund_key_kund", kund_key_kund);
        }

        #endregion

        /// <summary>"kund_key_kund" (Schluessel)</summary>
        public int kund_key_kund { get { return _kund_key_kund; } set { CheckPropertyChanged("kund_key_kund", ref _kund_key_kund, ref value); } }

        /// <summary>"kund_spr"</summary>
        [StringLaenge(50)]
        public string kund_spr { get { return _kund_spr; } set { CheckPropertyChanged("kund_spr", ref _kund_spr, ref value); } }

        /// <summary>"kund_kund"</summary>
        public decimal kund_kund { get { return _kund_kund; } set { CheckPropertyChanged("kund_kund", ref _kund_kund, ref value); } }

        /// <summary>"kund_kurz"</summary>
        [StringLaenge(50)]
        public string kund_kurz { get { return _kund_kurz; } set { CheckPropertyChanged("kund_kurz", ref _kund_kurz, ref value); } }

        /// <summary>"kund_memo"</summary>
        [StringLaenge(250)]
        public string kund_memo { get { return _kund_memo; } set { CheckPropertyChanged("kund_memo", ref _kund_memo, ref value); } }

        /// <summary>"kund_geb"</summary>
        public DateTime? kund_geb { get { return _kund_geb; } set { CheckPropertyChanged("kund_geb", ref _kund_geb, ref value); } }

        /// <summary>"kund_kunkarte"</summary>
        public bool kund_kunkarte { get { return _kund_kunkarte; } set { CheckPropertyChanged("kund_kunkarte", ref _kund_kunkarte, ref value); } }

        /// <summary>"kund_zahlungsart"</summary>
        public byte? kund_zahlungsart { get { return _kund_zahlungsart; } set { CheckPropertyChanged("kund_zahlungsart", ref _kund_zahlungsart, ref value); } }

        /// <summary>"kund_editor"</summary>
        public short kund_editor { get { return _kund_editor; } set { CheckPropertyChanged("kund_editor", ref _kund_editor, ref value); } }

        /// <summary>"kund_editdat"</summary>
        public DateTime kund_editdat { get { return _kund_editdat; } set { CheckPropertyChanged("kund_editdat", ref _kund_editdat, ref value); } }

        /// <summary>"kund_rabattsatz"</summary>
        public decimal? kund_rabattsatz { get { return _kund_rabattsatz; } set { CheckPropertyChanged("kund_rabattsatz", ref _kund_rabattsatz, ref value); } }

        /// <summary>"kund_rabatt"</summary>
        public decimal? kund_rabatt { get { return _kund_rabatt; } set { CheckPropertyChanged("kund_rabatt", ref _kund_rabatt, ref value); } }

        /// <summary>"kund_verbundnr"</summary>
        [StringLaenge(50)]
        public string kund_verbundnr { get { return _kund_verbundnr; } set { CheckPropertyChanged("kund_verbundnr", ref _kund_verbundnr, ref value); } }

        /// <summary>"kund_kundenkarte"</summary>
        [StringLaenge(50)]
        public string kund_kundenkarte { get { return _kund_kundenkarte; } set { CheckPropertyChanged("kund_kundenkarte", ref _kund_kundenkarte, ref value); } }

        /// <summary>"kund_deleditor"</summary>
        public short? kund_deleditor { get { return _kund_deleditor; } set { CheckPropertyChanged("kund_deleditor", ref _kund_deleditor, ref value); } }

        /// <summary>"kund_deldat"</summary>
        public DateTime? kund_deldat { get { return _kund_deldat; } set { CheckPropertyChanged("kund_deldat", ref _kund_deldat, ref value); } }

        /// <summary>"kund_eigenschaft1"</summary>
        [StringLaenge(50)]
        public string kund_eigenschaft1 { get { return _kund_eigenschaft1; } set { CheckPropertyChanged("kund_eigenschaft1", ref _kund_eigenschaft1, ref value); } }

        /// <summary>"kund_eigenschaft2"</summary>
        [StringLaenge(50)]
        public string kund_eigenschaft2 { get { return _kund_eigenschaft2; } set { CheckPropertyChanged("kund_eigenschaft2", ref _kund_eigenschaft2, ref value); } }

        /// <summary>"kund_eigenschaft3"</summary>
        [StringLaenge(50)]
        public string kund_eigenschaft3 { get { return _kund_eigenschaft3; } set { CheckPropertyChanged("kund_eigenschaft3", ref _kund_eigenschaft3, ref value); } }

        /// <summary>"kund_eigenschaft4"</summary>
        [StringLaenge(50)]
        public string kund_eigenschaft4 { get { return _kund_eigenschaft4; } set { CheckPropertyChanged("kund_eigenschaft4", ref _kund_eigenschaft4, ref value); } }

        /// <summary>"kund_eigenschaft5"</summary>
        [StringLaenge(50)]
        public string kund_eigenschaft5 { get { return _kund_eigenschaft5; } set { CheckPropertyChanged("kund_eigenschaft5", ref _kund_eigenschaft5, ref value); } }

        /// <summary>"kund_konzernnr"</summary>
        [StringLaenge(50)]
        public string kund_konzernnr { get { return _kund_konzernnr; } set { CheckPropertyChanged("kund_konzernnr", ref _kund_konzernnr, ref value); } }

        /// <summary>"kund_dat_erstkauf"</summary>
        public DateTime? kund_dat_erstkauf { get { return _kund_dat_erstkauf; } set { CheckPropertyChanged("kund_dat_erstkauf", ref _kund_dat_erstkauf, ref value); } }

        /// <summary>"kund_total_menge"</summary>
        public int? kund_total_menge { get { return _kund_total_menge; } set { CheckPropertyChanged("kund_total_menge", ref _kund_total_menge, ref value); } }

        /// <summary>"kund_total_umsatz"</summary>
        public decimal? kund_total_umsatz { get { return _kund_total_umsatz; } set { CheckPropertyChanged("kund_total_umsatz", ref _kund_total_umsatz, ref value); } }

        /// <summary>"kund_ust_ident"</summary>
        [StringLaenge(50)]
        public string kund_ust_ident { get { return _kund_ust_ident; } set { CheckPropertyChanged("kund_ust_ident", ref _kund_ust_ident, ref value); } }

        /// <summary>"kund_no_mailing"</summary>
        public bool kund_no_mailing { get { return _kund_no_mailing; } set { CheckPropertyChanged("kund_no_mailing", ref _kund_no_mailing, ref value); } }

        /// <summary>"kund_limit"</summary>
        public decimal? kund_limit { get { return _kund_limit; } set { CheckPropertyChanged("kund_limit", ref _kund_limit, ref value); } }

        /// <summary>"kund_key_fili"</summary>
        public int kund_key_fili { get { return _kund_key_fili; } set { CheckPropertyChanged("kund_key_fili", ref _kund_key_fili, ref value); } }

        /// <summary>Die Adressen des Kunden (nie null: fehlt die Liste, ist sie leer).</summary>
        public IList<AdreKasse> Adressen { get { return _Adressen ?? (_Adressen = new List<AdreKasse>()); } set { CheckPropertyChanged("Adressen", ref _Adressen, ref value); } }

        /// <summary>Die Ansprechpartner des Kunden (nie null: fehlt die Liste, ist sie leer).</summary>
        public IList<KdapKasse> Ansprechpartner { get { return _Ansprechpartner ?? (_Ansprechpartner = new List<KdapKasse>()); } set { CheckPropertyChanged("Ansprechpartner", ref _Ansprechpartner, ref value); } }
    }
}
