/*
 * Holds one receipt-level record of a till: till and branch keys, receipt number, type and times,
 * staff, gross amount, customer details, a note, a creation date, and a stored checksum,
 * comparison value and deviation flag. Each property setter passes its value through the base
 * class's CheckPropertyChanged. ToString and ToCsv hand the fields to an injected checksum
 * creator, which produces the checksum text and the per-field CSV pieces. Equals and GetHashCode
 * compare every data field. The base identity uses four key fields, and validation messages come
 * from one checker shared by all instances.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

using ElvoNex.Kasse;

namespace GlobaleDefinitionen
{
    public class Kjkt : AbbildungBasis, IEquatable<Kjkt>
    {
        /// <summary>
        /// One checker instance is shared by all records. Error and the indexer both pass it to the
        /// base class, so every record is validated by the same object.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KjktPruefung();
        /// <summary>
        /// Fixed at construction. ToString and ToCsv call it without a null check, so a null given
        /// to the second constructor only shows up as a NullReferenceException on the first of
        /// those calls.
        /// </summary>
        private readonly IKjktPruefsummenErsteller _KjktPruefsummenErsteller;
        /// <summary>
        /// Written at the start of each ToCsv call and read only inside that call. It takes no part
        /// in equality, hashing or the CSV columns.
        /// </summary>
        private string _DezimalTrennzeichen;
        private byte _kjkt_mandant;
        private int _kjkt_key_fili;
        private byte _kjkt_kasse;
        private int _kjkt_key_kast;
        private int _kjkt_lfdnr;
        private string _kjkt_bonnr;
        private string _kjkt_kasse_id;
        private string _kjkt_bon_typ;
        private string _kjkt_bon_name;
        private string _kjkt_terminal_id;
        private string _kjkt_bon_storno;
        private DateTime? _kjkt_bon_start;
        private DateTime? _kjkt_bon_ende;
        private int? _kjkt_pers_id;
        private string _kjkt_pers_name;
        private decimal? _kjkt_umsatz_brutto;
        private string _kjkt_kunde_name;
        private int? _kjkt_kunde_key;
        private string _kjkt_kunde_typ;
        private string _kjkt_kunde_strasse;
        private string _kjkt_kunde_plz;
        private string _kjkt_kunde_ort;
        private string _kjkt_kunde_land;
        private string _kjkt_kunde_ustid;
        private string _kjkt_notiz;
        private DateTime _kjkt_anlagedatum;
        /// <summary>
        /// These last three fields are compared in Equals and mixed into GetHashCode, but ToCsv
        /// does not write them.
        /// </summary>
        private string _kjkt_pruefsumme;
        private string _kjkt_vergleich;
        private bool _kjkt_abweichung;

        /// <summary>
        /// The default path creates a new KjktPruefsummenErsteller for each record, so no creator
        /// is shared between instances.
        /// </summary>
        public Kjkt()
            : this( new KjktPruefsummenErsteller() )
        {
        }

        /// <summary>
        /// Lets a caller or a test supply its own checksum creator. The base constructor runs
        /// before the field is assigned.
        /// </summary>
        public Kjkt( IKjktPruefsummenErsteller kjktPruefsummenErsteller )
            : base()
        {
            _KjktPruefsummenErsteller = kjktPruefsummenErsteller;
        }

        /// <summary>
        /// Returns the checksum the creator builds for this record, not a readable description.
        /// Anything that logs or displays the object through ToString therefore gets that checksum
        /// text.
        /// </summary>
        public override string ToString()
        {
            return _KjktPruefsummenErsteller.ErstellePruefsummeFuer( this );
        }

        /// <summary>
        /// Builds one CSV row by joining the creator's conversion of each field in a fixed order,
        /// and that order is the column order. It is virtual, so a subclass can change the row.
        /// </summary>
        public virtual string ToCsv( string dezimalTrennzeichen )
        {
            // A null or empty argument falls back to ",". The result is kept in the field for the
            // replacement step of this call.
            _DezimalTrennzeichen = String.IsNullOrEmpty( dezimalTrennzeichen ) ? "," : dezimalTrennzeichen;

            // Each piece is converted with String.Empty as the first argument. Only the gross
            // amount piece gets Replace, which turns every comma in its text into the chosen
            // separator. For example, with "." a converted "12,50" becomes "12.50", while with the
            // default "," the text stays unchanged.
            return
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<byte>( String.Empty, _kjkt_mandant ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<int>( String.Empty, _kjkt_key_fili ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<byte>( String.Empty, _kjkt_kasse ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<int>( String.Empty, _kjkt_key_kast ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<int>( String.Empty, _kjkt_lfdnr ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_bonnr ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_kasse_id ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_bon_typ ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_bon_name ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_terminal_id ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_bon_storno ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<DateTime?>( String.Empty, _kjkt_bon_start ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<DateTime?>( String.Empty, _kjkt_bon_ende ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<int?>( String.Empty, _kjkt_pers_id ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_pers_name ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<decimal?>( String.Empty, _kjkt_umsatz_brutto ).Replace( ",", _DezimalTrennzeichen ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_kunde_name ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<int?>( String.Empty, _kjkt_kunde_key ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_kunde_typ ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_kunde_strasse ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_kunde_plz ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_kunde_ort ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_kunde_land ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_kunde_ustid ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<string>( String.Empty, _kjkt_notiz ) +
                _KjktPruefsummenErsteller.WandleInStringFuerCsv<DateTime>( String.Empty, _kjkt_anlagedatum );
        }

        /// <summary>
        /// Value equality over every stored field, including checksum, comparison value and
        /// deviation flag. The separator and the creator are ignored, so two records built with
        /// different creators can still be equal.
        /// </summary>
        public bool Equals( Kjkt other )
        {
            // A null argument is never equal to an existing instance.
            if( ReferenceEquals( null, other ) )
            {
                return false;
            }
            // The same reference returns at once, skipping the field-by-field comparison.
            if( ReferenceEquals( this, other ) )
            {
                return true;
            }
            // Two null strings count as equal. Two nullable values without a value are equal,
            // while one set and one empty are unequal. The && chain stops at the first field that
            // differs.
            return _kjkt_mandant == other._kjkt_mandant
                && _kjkt_key_fili == other._kjkt_key_fili
                && _kjkt_kasse == other._kjkt_kasse
                && _kjkt_key_kast == other._kjkt_key_kast
                && _kjkt_lfdnr == other._kjkt_lfdnr
                && string.Equals( _kjkt_bonnr, other._kjkt_bonnr )
                && string.Equals( _kjkt_kasse_id, other._kjkt_kasse_id )
                && string.Equals( _kjkt_bon_typ, other._kjkt_bon_typ )
                && string.Equals( _kjkt_bon_name, other._kjkt_bon_name )
                && string.Equals( _kjkt_terminal_id, other._kjkt_terminal_id )
                && string.Equals( _kjkt_bon_storno, other._kjkt_bon_storno )
                && _kjkt_bon_start.Equals( other._kjkt_bon_start )
                && _kjkt_bon_ende.Equals( other._kjkt_bon_ende )
                && _kjkt_pers_id == other._kjkt_pers_id
                && string.Equals( _kjkt_pers_name, other._kjkt_pers_name )
                && _kjkt_umsatz_brutto == other._kjkt_umsatz_brutto
                && string.Equals( _kjkt_kunde_name, other._kjkt_kunde_name )
                && _kjkt_kunde_key == other._kjkt_kunde_key
                && string.Equals( _kjkt_kunde_typ, other._kjkt_kunde_typ )
                && string.Equals( _kjkt_kunde_strasse, other._kjkt_kunde_strasse )
                && string.Equals( _kjkt_kunde_plz, other._kjkt_kunde_plz )
                && string.Equals( _kjkt_kunde_ort, other._kjkt_kunde_ort )
                && string.Equals( _kjkt_kunde_land, other._kjkt_kunde_land )
                && string.Equals( _kjkt_kunde_ustid, other._kjkt_kunde_ustid )
                && string.Equals( _kjkt_notiz, other._kjkt_notiz )
                && _kjkt_anlagedatum.Equals( other._kjkt_anlagedatum )
                && string.Equals( _kjkt_pruefsumme, other._kjkt_pruefsumme )
                && string.Equals( _kjkt_vergleich, other._kjkt_vergleich )
                && _kjkt_abweichung.Equals( other._kjkt_abweichung );
        }

        /// <summary>
        /// Requires the exact same runtime type, so an instance of a subclass never equals a plain
        /// Kjkt even when all fields match. This check also keeps the cast below from throwing.
        /// </summary>
        public override bool Equals( object obj )
        {
            if( ReferenceEquals( null, obj ) )
            {
                return false;
            }
            if( ReferenceEquals( this, obj ) )
            {
                return true;
            }
            if( obj.GetType() != GetType() )
            {
                return false;
            }
            return Equals( (Kjkt)obj );
        }

        /// <summary>
        /// Mixes the same fields that Equals compares, so equal records give equal hashes. Every
        /// field can be changed through its property, and any such change changes the hash of a
        /// record already held in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            // The unchecked block lets the repeated multiplication by 397 wrap around on overflow
            // instead of throwing when the build checks overflow.
            unchecked
            {
                // The byte's hash seeds the value, and each later step computes (previous * 397)
                // XOR the field's hash. For example, mandant 1 and key_fili 2 give (1 * 397) ^ 2 =
                // 399 after the second step.
                int hashCode = _kjkt_mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ _kjkt_key_fili;
                hashCode = (hashCode * 397) ^ _kjkt_kasse.GetHashCode();
                hashCode = (hashCode * 397) ^ _kjkt_key_kast;
                hashCode = (hashCode * 397) ^ _kjkt_lfdnr;
                // A null string adds 0, so an unset text field neither throws nor changes the mix
                // beyond the multiplication.
                hashCode = (hashCode * 397) ^ (_kjkt_bonnr != null ? _kjkt_bonnr.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_kasse_id != null ? _kjkt_kasse_id.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_bon_typ != null ? _kjkt_bon_typ.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_bon_name != null ? _kjkt_bon_name.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_terminal_id != null ? _kjkt_terminal_id.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_bon_storno != null ? _kjkt_bon_storno.GetHashCode() : 0);
                // A nullable with no value hashes to 0, so null DateTime, int and decimal fields
                // need no extra check.
                hashCode = (hashCode * 397) ^ _kjkt_bon_start.GetHashCode();
                hashCode = (hashCode * 397) ^ _kjkt_bon_ende.GetHashCode();
                hashCode = (hashCode * 397) ^ _kjkt_pers_id.GetHashCode();
                hashCode = (hashCode * 397) ^ (_kjkt_pers_name != null ? _kjkt_pers_name.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _kjkt_umsatz_brutto.GetHashCode();
                hashCode = (hashCode * 397) ^ (_kjkt_kunde_name != null ? _kjkt_kunde_name.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _kjkt_kunde_key.GetHashCode();
                hashCode = (hashCode * 397) ^ (_kjkt_kunde_typ != null ? _kjkt_kunde_typ.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_kunde_strasse != null ? _kjkt_kunde_strasse.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_kunde_plz != null ? _kjkt_kunde_plz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_kunde_ort != null ? _kjkt_kunde_ort.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_kunde_land != null ? _kjkt_kunde_land.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_kunde_ustid != null ? _kjkt_kunde_ustid.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_notiz != null ? _kjkt_notiz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _kjkt_anlagedatum.GetHashCode();
                hashCode = (hashCode * 397) ^ (_kjkt_pruefsumme != null ? _kjkt_pruefsumme.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjkt_vergleich != null ? _kjkt_vergleich.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _kjkt_abweichung.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// This and the next two overrides return String.Empty. IgnoreDataMember keeps all three
        /// out of data-contract serialization.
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

        /// <summary>
        /// Calls the static object.Equals. Two nulls give true, one null gives false, and otherwise
        /// it goes to left.Equals(object), which runs the type check and the field comparison.
        /// Because it does not use == on Kjkt inside, the operator does not call itself.
        /// </summary>
        public static bool operator ==( Kjkt left, Kjkt right )
        {
            return Equals( left, right );
        }

        /// <summary>
        /// The exact negation of ==, with the same handling of nulls.
        /// </summary>
        public static bool operator !=( Kjkt left, Kjkt right )
        {
            return !Equals( left, right );
        }

        /// <summary>
        /// The base key is made from four name/value pairs read through the properties. Mandant and
        /// all content fields are left out, so two records with the same four values share a key
        /// even when Equals calls them different.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return base.ErzeugeID( "kjkt_key_fili", kjkt_key_fili, "kjkt_kasse", kjkt_kasse, "kjkt_key_kast", kjkt_key_kast, "kjkt_lfdnr", kjkt_lfdnr );
        }

        #region Eigenschaften
        /// <summary>
        /// This alias goes through the kjkt_mandant setter, so setting it triggers the same change
        /// check as setting kjkt_mandant directly.
        /// </summary>
        public byte Mandant
        {
            get { return this.kjkt_mandant; }
            set { this.kjkt_mandant = value; }
        }

        public byte kjkt_mandant
        {
            get { return _kjkt_mandant; }
            // Every setter in this region uses the same pattern: the property name as a string
            // literal, plus the backing field and the new value by reference, passed to
            // CheckPropertyChanged. Keep that literal in step with the property when renaming.
            set { this.CheckPropertyChanged( "kjkt_mandant", ref _kjkt_mandant, ref value ); }
        }

        public int kjkt_key_fili
        {
            get { return _kjkt_key_fili; }
            set { this.CheckPropertyChanged( "kjkt_key_fili", ref _kjkt_key_fili, ref value ); }
        }

        public byte kjkt_kasse
        {
            get { return _kjkt_kasse; }
            set { this.CheckPropertyChanged( "kjkt_kasse", ref _kjkt_kasse, ref value ); }
        }

        public int kjkt_key_kast
        {
            get { return _kjkt_key_kast; }
            set { this.CheckPropertyChanged( "kjkt_key_kast", ref _kjkt_key_kast, ref value ); }
        }

        public int kjkt_lfdnr
        {
            get { return _kjkt_lfdnr; }
            set { this.CheckPropertyChanged( "kjkt_lfdnr", ref _kjkt_lfdnr, ref value ); }
        }

        [StringLaenge( 100 )]
        public string kjkt_bonnr
        {
            get { return _kjkt_bonnr; }
            set { this.CheckPropertyChanged( "kjkt_bonnr", ref _kjkt_bonnr, ref value ); }
        }

        [StringLaenge( 40 )]
        public string kjkt_kasse_id
        {
            get { return _kjkt_kasse_id; }
            set { this.CheckPropertyChanged( "kjkt_kasse_id", ref _kjkt_kasse_id, ref value ); }
        }

        [StringLaenge( 40 )]
        public string kjkt_bon_typ
        {
            get { return _kjkt_bon_typ; }
            set { this.CheckPropertyChanged( "kjkt_bon_typ", ref _kjkt_bon_typ, ref value ); }
        }

        [StringLaenge( 40 )]
        public string kjkt_bon_name
        {
            get { return _kjkt_bon_name; }
            set { this.CheckPropertyChanged( "kjkt_bon_name", ref _kjkt_bon_name, ref value ); }
        }

        [StringLaenge( 20 )]
        public string kjkt_terminal_id
        {
            get { return _kjkt_terminal_id; }
            set { this.CheckPropertyChanged( "kjkt_terminal_id", ref _kjkt_terminal_id, ref value ); }
        }

        /// <summary>
        /// The declared length of 1 marks a single-character field.
        /// </summary>
        [StringLaenge( 1 )]
        public string kjkt_bon_storno
        {
            get { return _kjkt_bon_storno; }
            set { this.CheckPropertyChanged( "kjkt_bon_storno", ref _kjkt_bon_storno, ref value ); }
        }

        public DateTime? kjkt_bon_start
        {
            get { return _kjkt_bon_start; }
            set { this.CheckPropertyChanged( "kjkt_bon_start", ref _kjkt_bon_start, ref value ); }
        }

        public DateTime? kjkt_bon_ende
        {
            get { return _kjkt_bon_ende; }
            set { this.CheckPropertyChanged( "kjkt_bon_ende", ref _kjkt_bon_ende, ref value ); }
        }

        public int? kjkt_pers_id
        {
            get { return _kjkt_pers_id; }
            set { this.CheckPropertyChanged( "kjkt_pers_id", ref _kjkt_pers_id, ref value ); }
        }

        [StringLaenge( 40 )]
        public string kjkt_pers_name
        {
            get { return _kjkt_pers_name; }
            set { this.CheckPropertyChanged( "kjkt_pers_name", ref _kjkt_pers_name, ref value ); }
        }

        /// <summary>
        /// The only field whose CSV text gets the separator replacement in ToCsv.
        /// </summary>
        public decimal? kjkt_umsatz_brutto
        {
            get { return _kjkt_umsatz_brutto; }
            set { this.CheckPropertyChanged( "kjkt_umsatz_brutto", ref _kjkt_umsatz_brutto, ref value ); }
        }

        [StringLaenge( 40 )]
        public string kjkt_kunde_name
        {
            get { return _kjkt_kunde_name; }
            set { this.CheckPropertyChanged( "kjkt_kunde_name", ref _kjkt_kunde_name, ref value ); }
        }

        public int? kjkt_kunde_key
        {
            get { return _kjkt_kunde_key; }
            set { this.CheckPropertyChanged( "kjkt_kunde_key", ref _kjkt_kunde_key, ref value ); }
        }

        [StringLaenge( 20 )]
        public string kjkt_kunde_typ
        {
            get { return _kjkt_kunde_typ; }
            set { this.CheckPropertyChanged( "kjkt_kunde_typ", ref _kjkt_kunde_typ, ref value ); }
        }

        [StringLaenge( 40 )]
        public string kjkt_kunde_strasse
        {
            get { return _kjkt_kunde_strasse; }
            set { this.CheckPropertyChanged( "kjkt_kunde_strasse", ref _kjkt_kunde_strasse, ref value ); }
        }

        [StringLaenge( 10 )]
        public string kjkt_kunde_plz
        {
            get { return _kjkt_kunde_plz; }
            set { this.CheckPropertyChanged( "kjkt_kunde_plz", ref _kjkt_kunde_plz, ref value ); }
        }

        [StringLaenge( 40 )]
        public string kjkt_kunde_ort
        {
            get { return _kjkt_kunde_ort; }
            set { this.CheckPropertyChanged( "kjkt_kunde_ort", ref _kjkt_kunde_ort, ref value ); }
        }

        [StringLaenge( 10 )]
        public string kjkt_kunde_land
        {
            get { return _kjkt_kunde_land; }
            set { this.CheckPropertyChanged( "kjkt_kunde_land", ref _kjkt_kunde_land, ref value ); }
        }

        [StringLaenge( 15 )]
        public string kjkt_kunde_ustid
        {
            get { return _kjkt_kunde_ustid; }
            set { this.CheckPropertyChanged( "kjkt_kunde_ustid", ref _kjkt_kunde_ustid, ref value ); }
        }

        [StringLaenge( 250 )]
        public string kjkt_notiz
        {
            get { return _kjkt_notiz; }
            set { this.CheckPropertyChanged( "kjkt_notiz", ref _kjkt_notiz, ref value ); }
        }

        /// <summary>
        /// A non-nullable DateTime, so a record never given a creation date holds
        /// default(DateTime), and that value is written as the last CSV column.
        /// </summary>
        public DateTime kjkt_anlagedatum
        {
            get { return _kjkt_anlagedatum; }
            set { this.CheckPropertyChanged( "kjkt_anlagedatum", ref _kjkt_anlagedatum, ref value ); }
        }

        [StringLaenge( 254 )]
        public string kjkt_pruefsumme
        {
            get { return _kjkt_pruefsumme; }
            set { this.CheckPropertyChanged( "kjkt_pruefsumme", ref _kjkt_pruefsumme, ref value ); }
        }

        /// <summary>
        /// Unlike the checksum field, it carries no StringLaenge attribute.
        /// </summary>
        public string kjkt_vergleich
        {
            get { return _kjkt_vergleich; }
            set { this.CheckPropertyChanged( "kjkt_vergleich", ref _kjkt_vergleich, ref value ); }
        }

        public bool kjkt_abweichung
        {
            get { return _kjkt_abweichung; }
            set { this.CheckPropertyChanged( "kjkt_abweichung", ref _kjkt_abweichung, ref value ); }
        }
        #endregion

        #region Explorer Adapter Eigenschaften
        /// <summary>
        /// Asks the base class for the message of the whole record by passing an empty column name
        /// together with the shared checker.
        /// </summary>
        public string Error
        {
            get { return base.ErmittleFehlermeldung( String.Empty, _Pruefung, this ); }
        }

        /// <summary>
        /// Same call as Error, but with the requested column name, giving the message for just that
        /// column.
        /// </summary>
        public string this[string columnName]
        {
            get { return base.ErmittleFehlermeldung( columnName, _Pruefung, this ); }
        }
        #endregion
    }
}
