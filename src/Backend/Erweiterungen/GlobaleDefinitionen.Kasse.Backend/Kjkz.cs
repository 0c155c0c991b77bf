/*
 * Holds one payment line of a till record: till and branch keys, a payment-type id, type and name,
 * receipt number, currency code, amount and currency amount, a creation date, and a stored
 * checksum, comparison value and deviation flag. Setters pass through the base class's
 * CheckPropertyChanged, and ToString hands the record to an injected checksum creator. The class
 * declares no equality, hash or CSV members of its own. Its base identity adds the payment-type id
 * to the four key fields.
 */
using System;
using System.Runtime.Serialization;

using ElvoNex.Kasse;

namespace GlobaleDefinitionen
{
    public class Kjkz : AbbildungBasis
    {
        /// <summary>
        /// One checker instance is shared by all records and used by Error and the indexer.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KjkzPruefung();
        /// <summary>
        /// Fixed at construction and called by ToString without a null check, so a null creator
        /// fails there with a NullReferenceException.
        /// </summary>
        private readonly IKjkzPruefsummenErsteller _KjkzPruefsummenErsteller;
        private byte _kjkz_mandant;
        private int _kjkz_key_fili;
        private byte _kjkz_kasse;
        private int _kjkz_key_kast;
        private int _kjkz_lfdnr;
        private byte _kjkz_zahlart_id;
        private string _kjkz_zahlart_typ;
        private string _kjkz_bonnr;
        private string _kjkz_kasse_id;
        private string _kjkz_zahlart_name;
        private string _kjkz_waehr;
        private decimal? _kjkz_betrag;
        private decimal? _kjkz_waehr_betrag;
        private DateTime _kjkz_anlagedatum;
        private string _kjkz_pruefsumme;
        private string _kjkz_vergleich;
        private bool _kjkz_abweichung;

        /// <summary>
        /// Creates a new KjkzPruefsummenErsteller for each record.
        /// </summary>
        public Kjkz()
            : this( new KjkzPruefsummenErsteller() )
        {
        }

        public Kjkz( IKjkzPruefsummenErsteller kjkzPruefsummenErsteller )
            : base()
        {
            _KjkzPruefsummenErsteller = kjkzPruefsummenErsteller;
        }

        /// <summary>
        /// Returns the creator's checksum for this record rather than a readable description.
        /// </summary>
        public override string ToString()
        {
            return _KjkzPruefsummenErsteller.ErstellePruefsummeFuer( this );
        }

        #region Sperren
        /// <summary>
        /// The three overrides in this region return String.Empty and are kept out of data-contract
        /// serialization.
        /// </summary>
        [IgnoreDataMember]
        public override IComparable Kennzeichen
        {
            get
            {
                return String.Empty;
            }
        }

        [IgnoreDataMember]
        public override object Schluessel
        {
            get
            {
                return String.Empty;
            }
        }

        [IgnoreDataMember]
        public override string Bezeichnung
        {
            get
            {
                return String.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Five name/value pairs form the base key. The payment-type id is included so that several
        /// payment lines of the same receipt keys get distinct keys, while mandant is left out.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, object> _ErmittleID()
        {
            return base.ErzeugeID( "kjkz_key_fili", kjkz_key_fili, "kjkz_kasse", kjkz_kasse,
                "kjkz_key_kast", kjkz_key_kast, "kjkz_lfdnr", kjkz_lfdnr, "kjkz_zahlart_id", kjkz_zahlart_id );
        }

        #region Eigenschaften
        /// <summary>
        /// This alias goes through the kjkz_mandant setter, so it gets the same change check.
        /// </summary>
        public byte Mandant
        {
            get { return this.kjkz_mandant; }
            set { this.kjkz_mandant = value; }
        }

        public byte kjkz_mandant
        {
            get { return _kjkz_mandant; }
            // Each setter passes the property name as a literal, plus the backing field and the
            // value by reference, to CheckPropertyChanged. Keep the literal matched to the
            // property name.
            set { this.CheckPropertyChanged( "kjkz_mandant", ref _kjkz_mandant, ref value ); }
        }

        public int kjkz_key_fili
        {
            get { return _kjkz_key_fili; }
            set { this.CheckPropertyChanged( "kjkz_key_fili", ref _kjkz_key_fili, ref value ); }
        }

        public byte kjkz_kasse
        {
            get { return _kjkz_kasse; }
            set { this.CheckPropertyChanged( "kjkz_kasse", ref _kjkz_kasse, ref value ); }
        }

        public int kjkz_key_kast
        {
            get { return _kjkz_key_kast; }
            set { this.CheckPropertyChanged( "kjkz_key_kast", ref _kjkz_key_kast, ref value ); }
        }

        public int kjkz_lfdnr
        {
            get { return _kjkz_lfdnr; }
            set { this.CheckPropertyChanged( "kjkz_lfdnr", ref _kjkz_lfdnr, ref value ); }
        }

        public byte kjkz_zahlart_id
        {
            get { return _kjkz_zahlart_id; }
            set { this.CheckPropertyChanged( "kjkz_zahlart_id", ref _kjkz_zahlart_id, ref value ); }
        }

        [StringLaenge( 25 )]
        public string kjkz_zahlart_typ
        {
            get { return _kjkz_zahlart_typ; }
            set { this.CheckPropertyChanged( "kjkz_zahlart_typ", ref _kjkz_zahlart_typ, ref value ); }
        }

        [StringLaenge( 100 )]
        public string kjkz_bonnr
        {
            get { return _kjkz_bonnr; }
            set { this.CheckPropertyChanged( "kjkz_bonnr", ref _kjkz_bonnr, ref value ); }
        }

        [StringLaenge( 40 )]
        public string kjkz_kasse_id
        {
            get { return _kjkz_kasse_id; }
            set { this.CheckPropertyChanged( "kjkz_kasse_id", ref _kjkz_kasse_id, ref value ); }
        }

        [StringLaenge( 60 )]
        public string kjkz_zahlart_name
        {
            get { return _kjkz_zahlart_name; }
            set { this.CheckPropertyChanged( "kjkz_zahlart_name", ref _kjkz_zahlart_name, ref value ); }
        }

        /// <summary>
        /// The declared length is 3 characters.
        /// </summary>
        [StringLaenge( 3 )]
        public string kjkz_waehr
        {
            get { return _kjkz_waehr; }
            set { this.CheckPropertyChanged( "kjkz_waehr", ref _kjkz_waehr, ref value ); }
        }

        public decimal? kjkz_betrag
        {
            get { return _kjkz_betrag; }
            set { this.CheckPropertyChanged( "kjkz_betrag", ref _kjkz_betrag, ref value ); }
        }

        /// <summary>
        /// Kept apart from kjkz_betrag; this class never derives one amount from the other.
        /// </summary>
        public decimal? kjkz_waehr_betrag
        {
            get { return _kjkz_waehr_betrag; }
            set { this.CheckPropertyChanged( "kjkz_waehr_betrag", ref _kjkz_waehr_betrag, ref value ); }
        }

        /// <summary>
        /// A non-nullable DateTime, so it holds default(DateTime) until it is set.
        /// </summary>
        public DateTime kjkz_anlagedatum
        {
            get { return _kjkz_anlagedatum; }
            set { this.CheckPropertyChanged( "kjkz_anlagedatum", ref _kjkz_anlagedatum, ref value ); }
        }

        [StringLaenge( 254 )]
        public string kjkz_pruefsumme
        {
            get { return _kjkz_pruefsumme; }
            set { this.CheckPropertyChanged( "kjkz_pruefsumme", ref _kjkz_pruefsumme, ref value ); }
        }

        public string kjkz_vergleich
        {
            get { return _kjkz_vergleich; }
            set { this.CheckPropertyChanged( "kjkz_vergleich", ref _kjkz_vergleich, ref value ); }
        }

        public bool kjkz_abweichung
        {
            get { return _kjkz_abweichung; }
            set { this.CheckPropertyChanged( "kjkz_abweichung", ref _kjkz_abweichung, ref value ); }
        }
        #endregion

        #region Explorer Adapter Eigenschaften
        /// <summary>
        /// Passes an empty column name and the shared checker to get the message for the whole
        /// record.
        /// </summary>
        public string Error
        {
            get { return base.ErmittleFehlermeldung( String.Empty, _Pruefung, this ); }
        }

        /// <summary>
        /// Same as Error, but for the named column only.
        /// </summary>
        public string this[string columnName]
        {
            get { return base.ErmittleFehlermeldung( columnName, _Pruefung, this ); }
        }
        #endregion
    }
}
