/*
 * Models one stored cash-register closing record as a bindable entity: each kabs_* property reads
 * a private field and writes through the base class's CheckPropertyChanged, while Positionen holds
 * article lines that are marked not to be serialized. Value equality and hashing run over most
 * fields plus Positionen, and the == and != operators route into that same comparison. _ErmittleID
 * gives the base class a five-field identifier, and the IDataErrorInfo members hand validation to
 * one shared KabsPruefung instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.Interfaces;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Kassenabschluss
    /// </summary>
    public class Kabs : AbbildungBasis, IEquatable<Kabs>, IAbbildung, IDataErrorInfo
    {
        /// <summary>
        /// Backing fields for the kabs_* properties; setters pass them by ref to
        /// CheckPropertyChanged instead of assigning them directly.
        /// </summary>
        private byte _kabs_mandant;
        private int _kabs_key_fili;
        private byte _kabs_kasse;
        private int _kabs_key_kast;
        private int _kabs_bonnr;
        private int _kabs_id;
        private int _kabs_karte;
        private string _kabs_umsatzzaehler;
        private string _kabs_belegzeile;
        private string _kabs_signatur;
        private DateTime _kabs_anlagedatum;
        /// <summary>
        /// _kabs_storniert and _kabs_typ take no part in Equals or GetHashCode, so two records that
        /// differ only in these two fields compare equal.
        /// </summary>
        private bool _kabs_storniert;
        private string _kabs_typ;
        /// <summary>
        /// Created once for the type and shared by every Kabs for Error and the column indexer, so
        /// any state it keeps is seen by all instances.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KabsPruefung();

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

        /// <summary>Kassenzeile.</summary>
        [IgnoreDataMember]
        public IList<KabsPosition> Positionen { get; set; }

        public override string ToString()
        {
            // Shows only the identifying numbers and the receipt line; Mandant, card number, TSE
            // fields and positions are left out, and a null Belegzeile prints as empty text.
            return string.Format("KeyFili {0}, Kasse {1}, KeyKast {2}, BonNr {3}, Id {4}, Belegzeile {5}",
                kabs_key_fili, kabs_kasse, kabs_key_kast, kabs_bonnr, kabs_id, kabs_belegzeile);
        }

        #region IEquatable

        public bool Equals(Kabs other)
        {
            // Null never equals an instance, and the same reference returns true before any field
            // is compared.
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Strings use ordinal string.Equals, under which two nulls count as equal; Positionen
            // is compared last through the IstGleich extension, so it is reached only when all
            // scalar and string fields already match.
            return
                _kabs_mandant == other._kabs_mandant &&
                _kabs_key_fili == other._kabs_key_fili &&
                _kabs_kasse == other._kabs_kasse &&
                _kabs_key_kast == other._kabs_key_kast &&
                _kabs_bonnr == other._kabs_bonnr &&
                _kabs_id == other._kabs_id &&
                _kabs_karte == other._kabs_karte &&
                string.Equals(_kabs_umsatzzaehler, other._kabs_umsatzzaehler) &&
                string.Equals(_kabs_belegzeile, other._kabs_belegzeile) &&
                string.Equals(_kabs_signatur, other._kabs_signatur) &&
                _kabs_anlagedatum.Equals(other._kabs_anlagedatum) &&
                Positionen.IstGleich(other.Positionen);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires an exact runtime type match, so a subclass instance never equals a plain
            // Kabs even when every field is the same.
            if (obj.GetType() != GetType())
                return false;
            return Equals((Kabs)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-XOR chain wrap on overflow instead of throwing in
            // checked builds.
            unchecked
            {
                // A byte hashes to its own value: with Mandant 1 and key_fili 5 the chain gives 1,
                // then (1*397)^5 = 392, and each later field multiplies the running value by 397
                // before XORing its hash in.
                var hashCode = _kabs_mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ _kabs_key_fili;
                hashCode = (hashCode * 397) ^ _kabs_kasse.GetHashCode();
                hashCode = (hashCode * 397) ^ _kabs_key_kast;
                hashCode = (hashCode * 397) ^ _kabs_bonnr.GetHashCode();
                hashCode = (hashCode * 397) ^ _kabs_id;
                hashCode = (hashCode * 397) ^ _kabs_karte;
                // A null string contributes 0, which keeps the hash consistent with Equals, where
                // two nulls are equal.
                hashCode = (hashCode * 397) ^ (_kabs_umsatzzaehler != null ? _kabs_umsatzzaehler.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kabs_belegzeile != null ? _kabs_belegzeile.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kabs_signatur != null ? _kabs_signatur.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _kabs_anlagedatum.GetHashCode();
                // Positionen contributes its own GetHashCode, or 0 when the list is null.
                hashCode = (hashCode * 397) ^ (Positionen != null ? Positionen.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(Kabs left, Kabs right)
        {
            // object.Equals returns true for two nulls and false when only one side is null;
            // otherwise it calls the virtual Equals(object), which ends in Equals(Kabs).
            return Equals(left, right);
        }

        public static bool operator !=(Kabs left, Kabs right)
        {
            // Negates the same path, so == and != can never both be true for one pair.
            return !Equals(left, right);
        }

        #endregion

        #region AbbildungBasis

        /// <summary>
        /// Passes alternating name/value arguments: Filiale key, Kasse, kast key, Bonnr and Id.
        /// Mandant, card and TSE fields are not part of the identifier, so records that differ only
        /// there get the same one.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return ErzeugeID(
                "kabs_key_fili",
                kabs_key_fili, "kabs_kasse",
                kabs_kasse, "kabs_key_kast",
                kabs_key_kast, "kabs_bonnr",
                kabs_bonnr, "kabs_id",
                kabs_id);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return kabs_mandant; } set { kabs_mandant = value; } }

        /// <summary>Der Mandant.</summary>
        public byte kabs_mandant { get { return _kabs_mandant; } set { CheckPropertyChanged("kabs_mandant", ref _kabs_mandant, ref value); } }

        /// <summary>Der Key der Filiale. </summary>
        public int kabs_key_fili { get { return _kabs_key_fili; } set { CheckPropertyChanged("kabs_key_fili", ref _kabs_key_fili, ref value); } }

        /// <summary>Die Kasse (1..99) im eigenen Filialnetz.</summary>
        public byte kabs_kasse { get { return _kabs_kasse; } set { CheckPropertyChanged("kabs_kasse", ref _kabs_kasse, ref value); } }

        /// <summary>Der Key des Kassenabschlusses in der Kassen-Tabelle kast.</summary>
        public int kabs_key_kast { get { return _kabs_key_kast; } set { CheckPropertyChanged("kabs_key_kast", ref _kabs_key_kast, ref value); } }

        /// <summary>Zwischenbon-Nummer.</summary>
        public int kabs_bonnr { get { return _kabs_bonnr; } set { CheckPropertyChanged("kabs_bonnr", ref _kabs_bonnr, ref value); } }

        /// <summary>Fortlaufende Nummer bei Id Typ 1 (Artikelumsatz), 2 (Gutschrift) und 3 (Vorauszahlung).</summary>
        public int kabs_id { get { return _kabs_id; } set { CheckPropertyChanged("kabs_id", ref _kabs_id, ref value); } }

        /// <summary>Kundenkartennummer.</summary>
        public int kabs_karte { get { return _kabs_karte; } set { CheckPropertyChanged("kabs_karte", ref _kabs_karte, ref value); } }

        /// <summary>Umsatzzähler (TSE).</summary>
        [StringLaenge(20)]
        public string kabs_umsatzzaehler { get { return _kabs_umsatzzaehler; } set { CheckPropertyChanged("kabs_umsatzzaehler", ref _kabs_umsatzzaehler, ref value); } }

        /// <summary>Belegzeile (Transaktionsdaten E303).</summary>
        [StringLaenge(1000)]
        public string kabs_belegzeile { get { return _kabs_belegzeile; } set { CheckPropertyChanged("kabs_belegzeile", ref _kabs_belegzeile, ref value); } }

        /// <summary>Signatur TSE.</summary>
        [StringLaenge(1000)]
        public string kabs_signatur { get { return _kabs_signatur; } set { CheckPropertyChanged("kabs_signatur", ref _kabs_signatur, ref value); } }

        /// <summary>Tag und Uhrzeit gespeichert.</summary>
        public DateTime kabs_anlagedatum { get { return _kabs_anlagedatum; } set { CheckPropertyChanged("kabs_anlagedatum", ref _kabs_anlagedatum, ref value); } }

        /// <summary>Storniert</summary>
        public bool kabs_storniert { get { return _kabs_storniert; } set { CheckPropertyChanged("kabs_storniert", ref _kabs_storniert, ref value); } }

        /// <summary>Typ (Beleg|Bewegungsdaten). </summary>
        [StringLaenge(10)]
        public string kabs_typ { get { return _kabs_typ; } set { CheckPropertyChanged("kabs_typ", ref _kabs_typ, ref value); } }

        #region IDataErrorInfo

        /// <summary>
        /// Object-level message: an empty column name goes to ErmittleFehlermeldung together with
        /// the shared checker and this instance.
        /// </summary>
        public string Error { get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); } }

        /// <summary>
        /// Per-property message for data binding; columnName is forwarded unchanged, so it has to
        /// match the property name the checker receives as propertyName.
        /// </summary>
        public string this[string columnName] { get { return ErmittleFehlermeldung(columnName, _Pruefung, this); } }

        #endregion
    }
}
