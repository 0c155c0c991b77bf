/*
 * Holds the print settings of one till as a change-tracked record: each column setter goes through
 * the base CheckPropertyChanged, which stores a value and raises PropertyChanged only when it
 * differs from the stored one. The identity is made of mandant, branch key, till number and
 * drnummer. The receipt header and footer each have a graphic column plus five text lines, and
 * every line has the same five attributes. Validation for IDataErrorInfo is handed to one static
 * DruoPruefung shared by every Druo, reached through the base ErmittleFehlermeldung, and two byte
 * arrays carry graphics alongside the columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Druckoptionen einer Kasse (Tabelle druo): Bonkopf- und Bonfusszeilen, Grafiken, Druckereinstellungen.
    /// bkNa/bsNa: Ausrichtung (1 links, 2 rechts, 3 zentriert), bkNv/bsNv: Leerzeilen danach, bkNd/bsNd: doppelte Breite.
    /// </summary>
    public class Druo : AbbildungBasis, IAbbildung, IDataErrorInfo
    {
        /// <summary>
        /// First of the four identity fields read in _ErmittleID. It is also reachable through the
        /// Mandant property, whose setter writes via druo_mandant, so a change there raises
        /// PropertyChanged for "druo_mandant" and never for "Mandant".
        /// </summary>
        private byte _druo_mandant;
        /// <summary>
        /// Second identity field, an int, while mandant and kasse are bytes limited to 0 to 255.
        /// </summary>
        private int _druo_key_fili;
        private byte _druo_kasse;
        /// <summary>
        /// Fourth identity field: two Druo objects with equal mandant, branch and till but
        /// different drnummer have different IDs.
        /// </summary>
        private int _drnummer;
        /// <summary>
        /// Name column with a declared length of 100; it is part of neither the identity nor
        /// ToString.
        /// </summary>
        private string _drname;
        /// <summary>
        /// Decimal settings like this one compare by value regardless of scale: 42m and 42.0m are
        /// equal, so the second assignment raises no event and the field keeps the first scale.
        /// </summary>
        private decimal _druckspalten;
        /// <summary>
        /// Bool settings start false in a new instance, so only an assignment of true raises the
        /// first PropertyChanged.
        /// </summary>
        private bool _schneiden;
        /// <summary>
        /// The identifier contains a non-ASCII letter, and the setter passes the same text
        /// "schnittlänge" to PropertyChanged; a renamed property has to keep both in step, or
        /// listeners waiting for the name get no notice.
        /// </summary>
        private decimal _schnittlänge;
        private decimal _vorschub;
        /// <summary>
        /// String comparison here is ordinal and case-sensitive, so "Printer" after "printer"
        /// counts as a change and raises an event.
        /// </summary>
        private string _drucker;
        private string _berichtname;
        private bool _euro;
        private bool _red_vk;
        private bool _barcode;
        private bool _mwstdruck;
        /// <summary>
        /// StringLaenge on the property declares a length, but the setter accepts any length, since
        /// it only compares and assigns.
        /// </summary>
        private string _rabatt_text;
        private bool _liefname;
        private bool _liefmodbez;
        private bool _warengruppenbez;
        private bool _artikelbez;
        private bool _beraterdruck;
        private bool _unterschrift;
        private bool _druck;
        /// <summary>
        /// A decimal, so the setter stores fractional values such as 1.5m exactly as given; nothing
        /// here rounds or limits them.
        /// </summary>
        private decimal _kopie;
        private bool _zwsumme;
        private bool _gessumme;
        private string _sumtext;
        /// <summary>
        /// Header graphic column with a declared length of 255; it is separate from the
        /// BonKopfGrafik byte array, and setting one never touches the other.
        /// </summary>
        private string _bkgrafik;
        /// <summary>
        /// Graphic position and feed are decimals with no range check in the setter, so negative
        /// numbers are stored as given.
        /// </summary>
        private decimal _bkgrafikpos;
        private decimal _bkgv;
        /// <summary>
        /// First of five header lines, each made of six fields in the same order: text, u, f, d, a
        /// and v. Every line has its own named fields and properties rather than an array entry, so
        /// a change to the layout of one line has to be repeated by hand for the other four.
        /// </summary>
        private string _bk1;
        private bool _bk1u;
        private bool _bk1f;
        private bool _bk1d;
        /// <summary>
        /// Alignment is a decimal, so the codes from the class summary are stored as 1m, 2m or 3m;
        /// the setter itself also accepts any other number, e.g. 4m.
        /// </summary>
        private decimal _bk1a;
        /// <summary>
        /// Also a decimal: assigning 2.0m after 2m is not a change, so the field keeps 2m and no
        /// event is raised.
        /// </summary>
        private decimal _bk1v;
        /// <summary>
        /// Second header line; its six fields mirror bk1's, and each property reports its own
        /// column name, e.g. "bk2a".
        /// </summary>
        private string _bk2;
        private bool _bk2u;
        private bool _bk2f;
        private bool _bk2d;
        private decimal _bk2a;
        private decimal _bk2v;
        private string _bk3;
        private bool _bk3u;
        private bool _bk3f;
        private bool _bk3d;
        private decimal _bk3a;
        private decimal _bk3v;
        private string _bk4;
        private bool _bk4u;
        private bool _bk4f;
        private bool _bk4d;
        private decimal _bk4a;
        private decimal _bk4v;
        private string _bk5;
        private bool _bk5u;
        private bool _bk5f;
        private bool _bk5d;
        private decimal _bk5a;
        private decimal _bk5v;
        /// <summary>
        /// Footer graphic column, mirroring bkgrafik with the same declared length of 255.
        /// </summary>
        private string _bsgrafik;
        private decimal _bsgrafikpos;
        private decimal _bsgv;
        /// <summary>
        /// First of five footer lines, with the same six fields per line as the header and bs in
        /// place of bk; like the header, each line is kept in separate named fields.
        /// </summary>
        private string _bs1;
        private bool _bs1u;
        private bool _bs1f;
        private bool _bs1d;
        private decimal _bs1a;
        private decimal _bs1v;
        private string _bs2;
        private bool _bs2u;
        private bool _bs2f;
        private bool _bs2d;
        private decimal _bs2a;
        private decimal _bs2v;
        private string _bs3;
        private bool _bs3u;
        private bool _bs3f;
        private bool _bs3d;
        private decimal _bs3a;
        private decimal _bs3v;
        private string _bs4;
        private bool _bs4u;
        private bool _bs4f;
        private bool _bs4d;
        private decimal _bs4a;
        private decimal _bs4v;
        private string _bs5;
        private bool _bs5u;
        private bool _bs5f;
        private bool _bs5d;
        private decimal _bs5a;
        private decimal _bs5v;
        /// <summary>
        /// Editor column outside the identity; changing it does not alter the ID.
        /// </summary>
        private short _druo_editor;
        /// <summary>
        /// DateTime equality compares ticks only, so setting the same instant with a different
        /// DateTimeKind raises no event and keeps the stored Kind.
        /// </summary>
        private DateTime _druo_editdat;
        /// <summary>
        /// Byte arrays compare by reference under EqualityComparer&lt;byte[]&gt;.Default: assigning
        /// a new array with the same bytes raises PropertyChanged, while changing bytes inside the
        /// stored array raises nothing. The setter stores the caller's array itself, so the caller
        /// and this object share it.
        /// </summary>
        private byte[] _BonKopfGrafik;
        /// <summary>
        /// Same reference rules as BonKopfGrafik: null to null is not a change, but null to an
        /// empty array is one.
        /// </summary>
        private byte[] _BonFussGrafik;
        /// <summary>
        /// Static and readonly, so one DruoPruefung is created with the type and shared by every
        /// Druo instance. Error and the indexer both pass it to ErmittleFehlermeldung, and since it
        /// is never null, that method always calls its Pruefe.
        /// </summary>
        private static readonly IPruefung _Pruefung = new DruoPruefung();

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
        /// Shows the four identity fields in ID order, e.g. "druo_mandant 1, druo_key_fili 20,
        /// druo_kasse 3, drnummer 1".
        /// </summary>
        public override string ToString()
        {
            return string.Format("druo_mandant {0}, druo_key_fili {1}, druo_kasse {2}, drnummer {3}", druo_mandant, druo_key_fili, druo_kasse, drnummer);
        }

        #region AbbildungBasis

        /// <summary>
        /// Four name/value pairs give eight arguments, an even count, so ErzeugeID builds four
        /// entries and no "ID" entry. The values are boxed as byte, int, byte and int, so Equals
        /// against a boxed int of the same number is false for the two byte entries.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            // The names are literal strings that must stay equal to the column names the setters
            // report. ErzeugeID converts each name with Convert.ToString, and a repeated name
            // would overwrite the earlier entry.
            return ErzeugeID("druo_mandant", druo_mandant, "druo_key_fili", druo_key_fili, "druo_kasse", druo_kasse, "drnummer", drnummer);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return druo_mandant; } set { druo_mandant = value; } }

        /// <summary>"druo_mandant" (Schluessel)</summary>
        public byte druo_mandant { get { return _druo_mandant; } set { CheckPropertyChanged("druo_mandant", ref _druo_mandant, ref value); } }

        /// <summary>"druo_key_fili" (Schluessel)</summary>
        public int druo_key_fili { get { return _druo_key_fili; } set { CheckPropertyChanged("druo_key_fili", ref _druo_key_fili, ref value); } }

        /// <summary>"druo_kasse" (Schluessel)</summary>
        public byte druo_kasse { get { return _druo_kasse; } set { CheckPropertyChanged("druo_kasse", ref _druo_kasse, ref value); } }

        /// <summary>"drnummer" (Schluessel)</summary>
        public int drnummer { get { return _drnummer; } set { CheckPropertyChanged("drnummer", ref _drnummer, ref value); } }

        /// <summary>"drname"</summary>
        [StringLaenge(100)]
        public string drname { get { return _drname; } set { CheckPropertyChanged("drname", ref _drname, ref value); } }

        /// <summary>"druckspalten"</summary>
        public decimal druckspalten { get { return _druckspalten; } set { CheckPropertyChanged("druckspalten", ref _druckspalten, ref value); } }

        /// <summary>"schneiden"</summary>
        public bool schneiden { get { return _schneiden; } set { CheckPropertyChanged("schneiden", ref _schneiden, ref value); } }

        /// <summary>"schnittlänge"</summary>
        public decimal schnittlänge { get { return _schnittlänge; } set { CheckPropertyChanged("schnittlänge", ref _schnittlänge, ref value); } }

        /// <summary>"vorschub"</summary>
        public decimal vorschub { get { return _vorschub; } set { CheckPropertyChanged("vorschub", ref _vorschub, ref value); } }

        /// <summary>"drucker"</summary>
        [StringLaenge(100)]
        public string drucker { get { return _drucker; } set { CheckPropertyChanged("drucker", ref _drucker, ref value); } }

        /// <summary>"berichtname"</summary>
        [StringLaenge(100)]
        public string berichtname { get { return _berichtname; } set { CheckPropertyChanged("berichtname", ref _berichtname, ref value); } }

        /// <summary>"euro"</summary>
        public bool euro { get { return _euro; } set { CheckPropertyChanged("euro", ref _euro, ref value); } }

        /// <summary>"red_vk"</summary>
        public bool red_vk { get { return _red_vk; } set { CheckPropertyChanged("red_vk", ref _red_vk, ref value); } }

        /// <summary>"barcode"</summary>
        public bool barcode { get { return _barcode; } set { CheckPropertyChanged("barcode", ref _barcode, ref value); } }

        /// <summary>"mwstdruck"</summary>
        public bool mwstdruck { get { return _mwstdruck; } set { CheckPropertyChanged("mwstdruck", ref _mwstdruck, ref value); } }

        /// <summary>"rabatt_text"</summary>
        [StringLaenge(50)]
        public string rabatt_text { get { return _rabatt_text; } set { CheckPropertyChanged("rabatt_text", ref _rabatt_text, ref value); } }

        /// <summary>"liefname"</summary>
        public bool liefname { get { return _liefname; } set { CheckPropertyChanged("liefname", ref _liefname, ref value); } }

        /// <summary>"liefmodbez"</summary>
        public bool liefmodbez { get { return _liefmodbez; } set { CheckPropertyChanged("liefmodbez", ref _liefmodbez, ref value); } }

        /// <summary>"warengruppenbez"</summary>
        public bool warengruppenbez { get { return _warengruppenbez; } set { CheckPropertyChanged("warengruppenbez", ref _warengruppenbez, ref value); } }

        /// <summary>"artikelbez"</summary>
        public bool artikelbez { get { return _artikelbez; } set { CheckPropertyChanged("artikelbez", ref _artikelbez, ref value); } }

        /// <summary>"beraterdruck"</summary>
        public bool beraterdruck { get { return _beraterdruck; } set { CheckPropertyChanged("beraterdruck", ref _beraterdruck, ref value); } }

        /// <summary>"unterschrift"</summary>
        public bool unterschrift { get { return _unterschrift; } set { CheckPropertyChanged("unterschrift", ref _unterschrift, ref value); } }

        /// <summary>"druck"</summary>
        public bool druck { get { return _druck; } set { CheckPropertyChanged("druck", ref _druck, ref value); } }

        /// <summary>"kopie"</summary>
        public decimal kopie { get { return _kopie; } set { CheckPropertyChanged("kopie", ref _kopie, ref value); } }

        /// <summary>"zwsumme"</summary>
        public bool zwsumme { get { return _zwsumme; } set { CheckPropertyChanged("zwsumme", ref _zwsumme, ref value); } }

        /// <summary>"gessumme"</summary>
        public bool gessumme { get { return _gessumme; } set { CheckPropertyChanged("gessumme", ref _gessumme, ref value); } }

        /// <summary>"sumtext"</summary>
        [StringLaenge(50)]
        public string sumtext { get { return _sumtext; } set { CheckPropertyChanged("sumtext", ref _sumtext, ref value); } }

        /// <summary>"bkgrafik"</summary>
        [StringLaenge(255)]
        public string bkgrafik { get { return _bkgrafik; } set { CheckPropertyChanged("bkgrafik", ref _bkgrafik, ref value); } }

        /// <summary>"bkgrafikpos"</summary>
        public decimal bkgrafikpos { get { return _bkgrafikpos; } set { CheckPropertyChanged("bkgrafikpos", ref _bkgrafikpos, ref value); } }

        /// <summary>"bkgv"</summary>
        public decimal bkgv { get { return _bkgv; } set { CheckPropertyChanged("bkgv", ref _bkgv, ref value); } }

        /// <summary>"bk1"</summary>
        [StringLaenge(100)]
        public string bk1 { get { return _bk1; } set { CheckPropertyChanged("bk1", ref _bk1, ref value); } }

        /// <summary>"bk1u"</summary>
        public bool bk1u { get { return _bk1u; } set { CheckPropertyChanged("bk1u", ref _bk1u, ref value); } }

        /// <summary>"bk1f"</summary>
        public bool bk1f { get { return _bk1f; } set { CheckPropertyChanged("bk1f", ref _bk1f, ref value); } }

        /// <summary>"bk1d"</summary>
        public bool bk1d { get { return _bk1d; } set { CheckPropertyChanged("bk1d", ref _bk1d, ref value); } }

        /// <summary>"bk1a"</summary>
        public decimal bk1a { get { return _bk1a; } set { CheckPropertyChanged("bk1a", ref _bk1a, ref value); } }

        /// <summary>"bk1v"</summary>
        public decimal bk1v { get { return _bk1v; } set { CheckPropertyChanged("bk1v", ref _bk1v, ref value); } }

        /// <summary>"bk2"</summary>
        [StringLaenge(100)]
        public string bk2 { get { return _bk2; } set { CheckPropertyChanged("bk2", ref _bk2, ref value); } }

        /// <summary>"bk2u"</summary>
        public bool bk2u { get { return _bk2u; } set { CheckPropertyChanged("bk2u", ref _bk2u, ref value); } }

        /// <summary>"bk2f"</summary>
        public bool bk2f { get { return _bk2f; } set { CheckPropertyChanged("bk2f", ref _bk2f, ref value); } }

        /// <summary>"bk2d"</summary>
        public bool bk2d { get { return _bk2d; } set { CheckPropertyChanged("bk2d", ref _bk2d, ref value); } }

        /// <summary>"bk2a"</summary>
        public decimal bk2a { get { return _bk2a; } set { CheckPropertyChanged("bk2a", ref _bk2a, ref value); } }

        /// <summary>"bk2v"</summary>
        public decimal bk2v { get { return _bk2v; } set { CheckPropertyChanged("bk2v", ref _bk2v, ref value); } }

        /// <summary>"bk3"</summary>
        [StringLaenge(100)]
        public string bk3 { get { return _bk3; } set { CheckPropertyChanged("bk3", ref _bk3, ref value); } }

        /// <summary>"bk3u"</summary>
        public bool bk3u { get { return _bk3u; } set { CheckPropertyChanged("bk3u", ref _bk3u, ref value); } }

        /// <summary>"bk3f"</summary>
        public bool bk3f { get { return _bk3f; } set { CheckPropertyChanged("bk3f", ref _bk3f, ref value); } }

        /// <summary>"bk3d"</summary>
        public bool bk3d { get { return _bk3d; } set { CheckPropertyChanged("bk3d", ref _bk3d, ref value); } }

        /// <summary>"bk3a"</summary>
        public decimal bk3a { get { return _bk3a; } set { CheckPropertyChanged("bk3a", ref _bk3a, ref value); } }

        /// <summary>"bk3v"</summary>
        public decimal bk3v { get { return _bk3v; } set { CheckPropertyChanged("bk3v", ref _bk3v, ref value); } }

        /// <summary>"bk4"</summary>
        [StringLaenge(100)]
        public string bk4 { get { return _bk4; } set { CheckPropertyChanged("bk4", ref _bk4, ref value); } }

        /// <summary>"bk4u"</summary>
        public bool bk4u { get { return _bk4u; } set { CheckPropertyChanged("bk4u", ref _bk4u, ref value); } }

        /// <summary>"bk4f"</summary>
        public bool bk4f { get { return _bk4f; } set { CheckPropertyChanged("bk4f", ref _bk4f, ref value); } }

        /// <summary>"bk4d"</summary>
        public bool bk4d { get { return _bk4d; } set { CheckPropertyChanged("bk4d", ref _bk4d, ref value); } }

        /// <summary>"bk4a"</summary>
        public decimal bk4a { get { return _bk4a; } set { CheckPropertyChanged("bk4a", ref _bk4a, ref value); } }

        /// <summary>"bk4v"</summary>
        public decimal bk4v { get { return _bk4v; } set { CheckPropertyChanged("bk4v", ref _bk4v, ref value); } }

        /// <summary>"bk5"</summary>
        [StringLaenge(100)]
        public string bk5 { get { return _bk5; } set { CheckPropertyChanged("bk5", ref _bk5, ref value); } }

        /// <summary>"bk5u"</summary>
        public bool bk5u { get { return _bk5u; } set { CheckPropertyChanged("bk5u", ref _bk5u, ref value); } }

        /// <summary>"bk5f"</summary>
        public bool bk5f { get { return _bk5f; } set { CheckPropertyChanged("bk5f", ref _bk5f, ref value); } }

        /// <summary>"bk5d"</summary>
        public bool bk5d { get { return _bk5d; } set { CheckPropertyChanged("bk5d", ref _bk5d, ref value); } }

        /// <summary>"bk5a"</summary>
        public decimal bk5a { get { return _bk5a; } set { CheckPropertyChanged("bk5a", ref _bk5a, ref value); } }

        /// <summary>"bk5v"</summary>
        public decimal bk5v { get { return _bk5v; } set { CheckPropertyChanged("bk5v", ref _bk5v, ref value); } }

        /// <summary>"bsgrafik"</summary>
        [StringLaenge(255)]
        public string bsgrafik { get { return _bsgrafik; } set { CheckPropertyChanged("bsgrafik", ref _bsgrafik, ref value); } }

        /// <summary>"bsgrafikpos"</summary>
        public decimal bsgrafikpos { get { return _bsgrafikpos; } set { CheckPropertyChanged("bsgrafikpos", ref _bsgrafikpos, ref value); } }

        /// <summary>"bsgv"</summary>
        public decimal bsgv { get { return _bsgv; } set { CheckPropertyChanged("bsgv", ref _bsgv, ref value); } }

        /// <summary>"bs1"</summary>
        [StringLaenge(100)]
        public string bs1 { get { return _bs1; } set { CheckPropertyChanged("bs1", ref _bs1, ref value); } }

        /// <summary>"bs1u"</summary>
        public bool bs1u { get { return _bs1u; } set { CheckPropertyChanged("bs1u", ref _bs1u, ref value); } }

        /// <summary>"bs1f"</summary>
        public bool bs1f { get { return _bs1f; } set { CheckPropertyChanged("bs1f", ref _bs1f, ref value); } }

        /// <summary>"bs1d"</summary>
        public bool bs1d { get { return _bs1d; } set { CheckPropertyChanged("bs1d", ref _bs1d, ref value); } }

        /// <summary>"bs1a"</summary>
        public decimal bs1a { get { return _bs1a; } set { CheckPropertyChanged("bs1a", ref _bs1a, ref value); } }

        /// <summary>"bs1v"</summary>
        public decimal bs1v { get { return _bs1v; } set { CheckPropertyChanged("bs1v", ref _bs1v, ref value); } }

        /// <summary>"bs2"</summary>
        [StringLaenge(100)]
        public string bs2 { get { return _bs2; } set { CheckPropertyChanged("bs2", ref _bs2, ref value); } }

        /// <summary>"bs2u"</summary>
        public bool bs2u { get { return _bs2u; } set { CheckPropertyChanged("bs2u", ref _bs2u, ref value); } }

        /// <summary>"bs2f"</summary>
        public bool bs2f { get { return _bs2f; } set { CheckPropertyChanged("bs2f", ref _bs2f, ref value); } }

        /// <summary>"bs2d"</summary>
        public bool bs2d { get { return _bs2d; } set { CheckPropertyChanged("bs2d", ref _bs2d, ref value); } }

        /// <summary>"bs2a"</summary>
        public decimal bs2a { get { return _bs2a; } set { CheckPropertyChanged("bs2a", ref _bs2a, ref value); } }

        /// <summary>"bs2v"</summary>
        public decimal bs2v { get { return _bs2v; } set { CheckPropertyChanged("bs2v", ref _bs2v, ref value); } }

        /// <summary>"bs3"</summary>
        [StringLaenge(100)]
        public string bs3 { get { return _bs3; } set { CheckPropertyChanged("bs3", ref _bs3, ref value); } }

        /// <summary>"bs3u"</summary>
        public bool bs3u { get { return _bs3u; } set { CheckPropertyChanged("bs3u", ref _bs3u, ref value); } }

        /// <summary>"bs3f"</summary>
        public bool bs3f { get { return _bs3f; } set { CheckPropertyChanged("bs3f", ref _bs3f, ref value); } }

        /// <summary>"bs3d"</summary>
        public bool bs3d { get { return _bs3d; } set { CheckPropertyChanged("bs3d", ref _bs3d, ref value); } }

        /// <summary>"bs3a"</summary>
        public decimal bs3a { get { return _bs3a; } set { CheckPropertyChanged("bs3a", ref _bs3a, ref value); } }

        /// <summary>"bs3v"</summary>
        public decimal bs3v { get { return _bs3v; } set { CheckPropertyChanged("bs3v", ref _bs3v, ref value); } }

        /// <summary>"bs4"</summary>
        [StringLaenge(100)]
        public string bs4 { get { return _bs4; } set { CheckPropertyChanged("bs4", ref _bs4, ref value); } }

        /// <summary>"bs4u"</summary>
        public bool bs4u { get { return _bs4u; } set { CheckPropertyChanged("bs4u", ref _bs4u, ref value); } }

        /// <summary>"bs4f"</summary>
        public bool bs4f { get { return _bs4f; } set { CheckPropertyChanged("bs4f", ref _bs4f, ref value); } }

        /// <summary>"bs4d"</summary>
        public bool bs4d { get { return _bs4d; } set { CheckPropertyChanged("bs4d", ref _bs4d, ref value); } }

        /// <summary>"bs4a"</summary>
        public decimal bs4a { get { return _bs4a; } set { CheckPropertyChanged("bs4a", ref _bs4a, ref value); } }

        /// <summary>"bs4v"</summary>
        public decimal bs4v { get { return _bs4v; } set { CheckPropertyChanged("bs4v", ref _bs4v, ref value); } }

        /// <summary>"bs5"</summary>
        [StringLaenge(100)]
        public string bs5 { get { return _bs5; } set { CheckPropertyChanged("bs5", ref _bs5, ref value); } }

        /// <summary>"bs5u"</summary>
        public bool bs5u { get { return _bs5u; } set { CheckPropertyChanged("bs5u", ref _bs5u, ref value); } }

        /// <summary>"bs5f"</summary>
        public bool bs5f { get { return _bs5f; } set { CheckPropertyChanged("bs5f", ref _bs5f, ref value); } }

        /// <summary>"bs5d"</summary>
        public bool bs5d { get { return _bs5d; } set { CheckPropertyChanged("bs5d", ref _bs5d, ref value); } }

        /// <summary>"bs5a"</summary>
        public decimal bs5a { get { return _bs5a; } set { CheckPropertyChanged("bs5a", ref _bs5a, ref value); } }

        /// <summary>"bs5v"</summary>
        public decimal bs5v { get { return _bs5v; } set { CheckPropertyChanged("bs5v", ref _bs5v, ref value); } }

        /// <summary>"druo_editor"</summary>
        public short druo_editor { get { return _druo_editor; } set { CheckPropertyChanged("druo_editor", ref _druo_editor, ref value); } }

        /// <summary>"druo_editdat"</summary>
        public DateTime druo_editdat { get { return _druo_editdat; } set { CheckPropertyChanged("druo_editdat", ref _druo_editdat, ref value); } }

        /// <summary>Die Grafik des Bonkopfs (vom Client gesendet, nicht in der Tabelle).</summary>
        public byte[] BonKopfGrafik { get { return _BonKopfGrafik; } set { CheckPropertyChanged("BonKopfGrafik", ref _BonKopfGrafik, ref value); } }

        /// <summary>Die Grafik des Bonfusses (vom Client gesendet, nicht in der Tabelle).</summary>
        public byte[] BonFussGrafik { get { return _BonFussGrafik; } set { CheckPropertyChanged("BonFussGrafik", ref _BonFussGrafik, ref value); } }

        #region IDataErrorInfo

        /// <summary>
        /// Whole-object message for IDataErrorInfo: the empty property name is passed to the shared
        /// checker, and the result is the text of whatever Pruefe returns, computed again on every
        /// read.
        /// </summary>
        public string Error { get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); } }

        /// <summary>
        /// Per-column message for IDataErrorInfo: a binding asking for "bk1a" has that name passed
        /// on unchanged, and unknown names are forwarded too, since nothing here filters them.
        /// </summary>
        public string this[string columnName] { get { return ErmittleFehlermeldung(columnName, _Pruefung, this); } }

        #endregion
    }
}
