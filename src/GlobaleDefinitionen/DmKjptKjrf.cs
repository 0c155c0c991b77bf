/*
 * Defines two data classes, Kjpt and Kjrf, whose properties each wrap a private backing field and
 * route every write through the base class's CheckPropertyChanged together with a matching Kw
 * name. Both take a checksum creator through the constructor and fall back to a default one when
 * none is given. Both return that creator's result from ToString. Both report validation messages
 * through one static checker object shared by all their instances. Their key for the base class
 * comes from _ErmittleID and is built from key fields only, while Kjpt also supplies its own value
 * equality and hash code over its data fields.
 */
using GlobaleDefinitionen;
using ElvoNex.Kasse;
using ElvoNex.Resourcen;
using GlobaleDefinitionen.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Equality and hashing cover the fields from mandant through anlagedatum but leave out
    /// kjpt_pruefsumme, kjpt_vergleich and kjpt_abweichung, so two objects that differ only in
    /// those three compare equal.
    /// </summary>
    public class Kjpt : AbbildungBasis, IEquatable<Kjpt>
    {
        /// <summary>
        /// Checksum creator used by ToString; it is set once in the constructor and, being
        /// readonly, never replaced.
        /// </summary>
        private readonly IKjptPruefsummenErsteller _KjptPruefsummenErsteller;

        /// <summary>
        /// The three base-class identity properties all return an empty string, and
        /// IgnoreDataMember keeps them out of data-contract serialization.
        /// </summary>
        [IgnoreDataMember]
        public override IComparable Kennzeichen => string.Empty;
        [IgnoreDataMember]
        public override object Schluessel => string.Empty;
        [IgnoreDataMember]
        public override string Bezeichnung => string.Empty;

        /// <summary>
        /// Parameterless construction falls back to a new KjptPruefsummenErsteller, so every object
        /// built this way has a creator for ToString.
        /// </summary>
        public Kjpt() : this(new KjptPruefsummenErsteller()) { }
        /// <summary>
        /// A null argument is stored as is, and ToString then throws a NullReferenceException.
        /// </summary>
        public Kjpt(IKjptPruefsummenErsteller kjptPruefsummenErsteller) { _KjptPruefsummenErsteller = kjptPruefsummenErsteller; }

        /// <summary>
        /// Returns the creator's output for this object, not the stored kjpt_pruefsumme field, so
        /// the two can differ.
        /// </summary>
        public override string ToString() => _KjptPruefsummenErsteller.ErstellePruefsummeFuer(this);
        /// <summary>
        /// Compares the backing fields one by one with ==. Strings compare by value, and nullable
        /// values are equal when both are null. kjpt_anlagedatum uses DateTime.Equals, which
        /// compares ticks only.
        /// </summary>
        public bool Equals(Kjpt other) {
            if (ReferenceEquals(null, other)) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            return
                _kjpt_mandant == other._kjpt_mandant &&
                _kjpt_key_fili == other._kjpt_key_fili &&
                _kjpt_kasse == other._kjpt_kasse &&
                _kjpt_key_kast == other._kjpt_key_kast &&
                _kjpt_lfdnr == other._kjpt_lfdnr &&
                _kjpt_bonnr == other._kjpt_bonnr &&
                _kjpt_kasse_id == other._kjpt_kasse_id &&
                _kjpt_tse_id == other._kjpt_tse_id &&
                _kjpt_tse_tanr == other._kjpt_tse_tanr &&
                _kjpt_tse_start == other._kjpt_tse_start &&
                _kjpt_tse_ende == other._kjpt_tse_ende &&
                _kjpt_tse_vorgangsart == other._kjpt_tse_vorgangsart &&
                _kjpt_tse_sigz == other._kjpt_tse_sigz &&
                _kjpt_tse_sig == other._kjpt_tse_sig &&
                _kjpt_tse_fehler == other._kjpt_tse_fehler &&
                _kjpt_tse_vorgangsdaten == other._kjpt_tse_vorgangsdaten &&
                _kjpt_anlagedatum.Equals(other._kjpt_anlagedatum);
        }
        /// <summary>
        /// Requires the exact same runtime type, so an instance of a derived class never equals a
        /// plain Kjpt, even with identical fields.
        /// </summary>
        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            if (obj.GetType() != GetType()) { return false; }
            return Equals((Kjpt) obj);
        }
        /// <summary>
        /// Combines the same fields that Equals compares, so equal objects give equal hashes; each
        /// step multiplies by 397 and XORs in the next field's hash, with null strings counting as
        /// 0.
        /// </summary>
        public override int GetHashCode() {
            // unchecked lets the multiplications wrap around on overflow instead of throwing in a
            // checked build.
            unchecked
            {
                // Example with kjpt_mandant 1 and kjpt_key_fili 5: a byte's hash is its value, so
                // hashCode starts at 1, and the next step gives (1 * 397) ^ 5 = 397 ^ 5 = 392.
                var hashCode = _kjpt_mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ _kjpt_key_fili;
                hashCode = (hashCode * 397) ^ _kjpt_kasse.GetHashCode();
                hashCode = (hashCode * 397) ^ _kjpt_key_kast;
                hashCode = (hashCode * 397) ^ _kjpt_lfdnr;
                hashCode = (hashCode * 397) ^ (_kjpt_bonnr != null ? _kjpt_bonnr.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjpt_kasse_id != null ? _kjpt_kasse_id.GetHashCode() : 0);
                // A null int? or DateTime? hashes to 0 through Nullable.GetHashCode, so these
                // lines need no null check.
                hashCode = (hashCode * 397) ^ _kjpt_tse_id.GetHashCode();
                hashCode = (hashCode * 397) ^ _kjpt_tse_tanr.GetHashCode();
                hashCode = (hashCode * 397) ^ _kjpt_tse_start.GetHashCode();
                hashCode = (hashCode * 397) ^ _kjpt_tse_ende.GetHashCode();
                hashCode = (hashCode * 397) ^ (_kjpt_tse_vorgangsart != null ? _kjpt_tse_vorgangsart.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _kjpt_tse_sigz.GetHashCode();
                hashCode = (hashCode * 397) ^ (_kjpt_tse_sig != null ? _kjpt_tse_sig.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjpt_tse_fehler != null ? _kjpt_tse_fehler.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_kjpt_tse_vorgangsdaten != null ? _kjpt_tse_vorgangsdaten.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _kjpt_anlagedatum.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Builds the key from alternating Kw name and value pairs for key_fili, kasse, key_kast
        /// and lfdnr; kjpt_mandant is not part of it.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID() =>
            ErzeugeID(
                Kw.kjpt_key_fili, kjpt_key_fili,
                Kw.kjpt_kasse, kjpt_kasse,
                Kw.kjpt_key_kast, kjpt_key_kast,
                Kw.kjpt_lfdnr, kjpt_lfdnr
            );

        /// <summary>
        /// Mandant is a second name for kjpt_mandant and goes through its setter, so both names
        /// share one field and one change path.
        /// </summary>
        public byte Mandant { get => kjpt_mandant; set => kjpt_mandant = value; }
        /// <summary>
        /// Each setter hands CheckPropertyChanged the Kw name, the backing field and the new value
        /// by ref; the setter itself never assigns the field.
        /// </summary>
        public byte kjpt_mandant { get => _kjpt_mandant; set => CheckPropertyChanged(Kw.kjpt_mandant, ref _kjpt_mandant, ref value);}
        public int kjpt_key_fili { get => _kjpt_key_fili; set => CheckPropertyChanged(Kw.kjpt_key_fili, ref _kjpt_key_fili, ref value);}
        public byte kjpt_kasse { get => _kjpt_kasse; set => CheckPropertyChanged(Kw.kjpt_kasse, ref _kjpt_kasse, ref value);}
        public int kjpt_key_kast { get => _kjpt_key_kast; set => CheckPropertyChanged(Kw.kjpt_key_kast, ref _kjpt_key_kast, ref value);}
        public int kjpt_lfdnr { get => _kjpt_lfdnr; set => CheckPropertyChanged(Kw.kjpt_lfdnr, ref _kjpt_lfdnr, ref value);}
        [StringLaenge(100)]
        public string kjpt_bonnr { get => _kjpt_bonnr; set => CheckPropertyChanged(Kw.kjpt_bonnr, ref _kjpt_bonnr, ref value);}
        [StringLaenge(40)]
        public string kjpt_kasse_id { get => _kjpt_kasse_id; set => CheckPropertyChanged(Kw.kjpt_kasse_id, ref _kjpt_kasse_id, ref value);}
        /// <summary>
        /// From here the kjpt_tse_ fields are nullable or reference types, so an unset value stays
        /// null rather than 0 or DateTime.MinValue; kjpt_anlagedatum further down is not nullable.
        /// </summary>
        public int? kjpt_tse_id { get => _kjpt_tse_id; set => CheckPropertyChanged(Kw.kjpt_tse_id, ref _kjpt_tse_id, ref value);}
        public int? kjpt_tse_tanr { get => _kjpt_tse_tanr; set => CheckPropertyChanged(Kw.kjpt_tse_tanr, ref _kjpt_tse_tanr, ref value);}
        public DateTime? kjpt_tse_start { get => _kjpt_tse_start; set => CheckPropertyChanged(Kw.kjpt_tse_start, ref _kjpt_tse_start, ref value);}
        public DateTime? kjpt_tse_ende { get => _kjpt_tse_ende; set => CheckPropertyChanged(Kw.kjpt_tse_ende, ref _kjpt_tse_ende, ref value);}
        [StringLaenge(100)]
        public string kjpt_tse_vorgangsart { get => _kjpt_tse_vorgangsart; set => CheckPropertyChanged(Kw.kjpt_tse_vorgangsart, ref _kjpt_tse_vorgangsart, ref value);}
        public int? kjpt_tse_sigz { get => _kjpt_tse_sigz; set => CheckPropertyChanged(Kw.kjpt_tse_sigz, ref _kjpt_tse_sigz, ref value);}
        [StringLaenge(512)]
        public string kjpt_tse_sig { get => _kjpt_tse_sig; set => CheckPropertyChanged(Kw.kjpt_tse_sig, ref _kjpt_tse_sig, ref value);}
        [StringLaenge(200)]
        public string kjpt_tse_fehler { get => _kjpt_tse_fehler; set => CheckPropertyChanged(Kw.kjpt_tse_fehler, ref _kjpt_tse_fehler, ref value);}
        [StringLaenge(300)]
        public string kjpt_tse_vorgangsdaten { get => _kjpt_tse_vorgangsdaten; set => CheckPropertyChanged(Kw.kjpt_tse_vorgangsdaten, ref _kjpt_tse_vorgangsdaten, ref value);}
        public DateTime kjpt_anlagedatum { get => _kjpt_anlagedatum; set => CheckPropertyChanged(Kw.kjpt_anlagedatum, ref _kjpt_anlagedatum, ref value);}
        /// <summary>
        /// kjpt_pruefsumme, kjpt_vergleich and kjpt_abweichung are ignored by Equals and
        /// GetHashCode.
        /// </summary>
        [StringLaenge(254)]
        public string kjpt_pruefsumme { get => _kjpt_pruefsumme; set => CheckPropertyChanged(Kw.kjpt_pruefsumme, ref _kjpt_pruefsumme, ref value); }
        public string kjpt_vergleich { get => _kjpt_vergleich; set => CheckPropertyChanged(Kw.kjpt_vergleich, ref _kjpt_vergleich, ref value);}
        public bool kjpt_abweichung { get => _kjpt_abweichung; set => CheckPropertyChanged(Kw.kjpt_abweichung, ref _kjpt_abweichung, ref value); }

        /// <summary>
        /// Equals and GetHashCode read these backing fields directly instead of going through the
        /// properties.
        /// </summary>
        private byte _kjpt_mandant;
        private int _kjpt_key_fili;
        private byte _kjpt_kasse;
        private int _kjpt_key_kast;
        private int _kjpt_lfdnr;
        private string _kjpt_bonnr;
        private string _kjpt_kasse_id;
        private int? _kjpt_tse_id;
        private int? _kjpt_tse_tanr;
        private DateTime? _kjpt_tse_start;
        private DateTime? _kjpt_tse_ende;
        private string _kjpt_tse_vorgangsart;
        private int? _kjpt_tse_sigz;
        private string _kjpt_tse_sig;
        private string _kjpt_tse_fehler;
        private string _kjpt_tse_vorgangsdaten;
        private DateTime _kjpt_anlagedatum;
        private string _kjpt_pruefsumme;
        private string _kjpt_vergleich;
        private bool _kjpt_abweichung;

        /// <summary>
        /// Static, so one KjptPruefung instance serves every Kjpt.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KjptPruefung();
        /// <summary>
        /// An empty column name asks for the messages about the whole object, while the indexer
        /// below passes the requested column name to the same checker.
        /// </summary>
        public string Error => ErmittleFehlermeldung(string.Empty, _Pruefung, this);
        public string this[string columnName] => ErmittleFehlermeldung(columnName, _Pruefung, this);
    }

    /// <summary>
    /// Follows the same pattern as Kjpt but defines no Equals or GetHashCode of its own, so it
    /// keeps the equality AbbildungBasis provides.
    /// </summary>
    public class Kjrf : AbbildungBasis
    {
        private readonly IKjrfPruefsummenErsteller _KjrfPruefsummenErsteller;
        [IgnoreDataMember]
        public override IComparable Kennzeichen => string.Empty;
        [IgnoreDataMember]
        public override object Schluessel => string.Empty;
        [IgnoreDataMember]
        public override string Bezeichnung => string.Empty; 

        /// <summary>
        /// Defaults to a new KjrfPruefsummenErsteller, as Kjpt does with its own creator.
        /// </summary>
        public Kjrf() : this(new KjrfPruefsummenErsteller()) { }
        public Kjrf(IKjrfPruefsummenErsteller kjrfPruefsummenErsteller) { _KjrfPruefsummenErsteller = kjrfPruefsummenErsteller; }

        /// <summary>
        /// Returns the creator's output for this object, independent of the stored kjrf_pruefsumme
        /// field.
        /// </summary>
        public override string ToString() => _KjrfPruefsummenErsteller.ErstellePruefsummeFuer(this);
        /// <summary>
        /// Adds kjrf_bonpos as a fifth key part. Two objects with the same key_fili, kasse,
        /// key_kast and lfdnr therefore still get different keys when kjrf_bonpos differs.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID() =>
            ErzeugeID(
                Kw.kjrf_key_fili, kjrf_key_fili,
                Kw.kjrf_kasse, kjrf_kasse,
                Kw.kjrf_key_kast, kjrf_key_kast,
                Kw.kjrf_lfdnr, kjrf_lfdnr,
                Kw.kjrf_bonpos, kjrf_bonpos
            );


        /// <summary>
        /// Alias for kjrf_mandant that goes through its setter; mandant is not part of the key
        /// built above.
        /// </summary>
        public byte Mandant { get => kjrf_mandant; set => kjrf_mandant = value; }

        public byte kjrf_mandant { get => _kjrf_mandant; set => CheckPropertyChanged(Kw.kjrf_mandant, ref _kjrf_mandant, ref value);}
        public int kjrf_key_fili { get => _kjrf_key_fili; set => CheckPropertyChanged(Kw.kjrf_key_fili, ref _kjrf_key_fili, ref value);}
        public byte kjrf_kasse { get => _kjrf_kasse; set => CheckPropertyChanged(Kw.kjrf_kasse, ref _kjrf_kasse, ref value);}
        public int kjrf_key_kast { get => _kjrf_key_kast; set => CheckPropertyChanged(Kw.kjrf_key_kast, ref _kjrf_key_kast, ref value);}
        public int kjrf_lfdnr { get => _kjrf_lfdnr; set => CheckPropertyChanged(Kw.kjrf_lfdnr, ref _kjrf_lfdnr, ref value);}
        public int kjrf_bonpos { get => _kjrf_bonpos; set => CheckPropertyChanged(Kw.kjrf_bonpos, ref _kjrf_bonpos, ref value);}
        [StringLaenge(100)]
        public string kjrf_bonnr { get => _kjrf_bonnr; set => CheckPropertyChanged(Kw.kjrf_bonnr, ref _kjrf_bonnr, ref value);}
        [StringLaenge(40)]
        public string kjrf_kasse_id { get => _kjrf_kasse_id; set => CheckPropertyChanged(Kw.kjrf_kasse_id, ref _kjrf_kasse_id, ref value); }
        [StringLaenge(20)]
        public string kjrf_ref_typ { get => _kjrf_ref_typ; set => CheckPropertyChanged(Kw.kjrf_ref_typ, ref _kjrf_ref_typ, ref value);}
        [StringLaenge(40)]
        public string kjrf_ref_name { get => _kjrf_ref_name; set => CheckPropertyChanged(Kw.kjrf_ref_name, ref _kjrf_ref_name, ref value);}
        /// <summary>
        /// kjrf_ref_datum is held as a string, not a DateTime, so this class does no date parsing.
        /// </summary>
        [StringLaenge(30)]
        public string kjrf_ref_datum { get => _kjrf_ref_datum; set => CheckPropertyChanged(Kw.kjrf_ref_datum, ref _kjrf_ref_datum, ref value);}
        [StringLaenge(50)]
        public string kjrf_ref_z_kasse_id { get => _kjrf_ref_z_kasse_id; set => CheckPropertyChanged(Kw.kjrf_ref_z_kasse_id, ref _kjrf_ref_z_kasse_id, ref value);}
        /// <summary>
        /// kjrf_ref_z_nr is the only nullable number in this class; null means unset rather than 0.
        /// </summary>
        public int? kjrf_ref_z_nr { get => _kjrf_ref_z_nr; set => CheckPropertyChanged(Kw.kjrf_ref_z_nr, ref _kjrf_ref_z_nr, ref value);}
        [StringLaenge(40)]
        public string kjrf_ref_bon_id { get => _kjrf_ref_bon_id; set => CheckPropertyChanged(Kw.kjrf_ref_bon_id, ref _kjrf_ref_bon_id, ref value); }
        public DateTime kjrf_anlagedatum { get => _kjrf_anlagedatum; set => CheckPropertyChanged(Kw.kjrf_anlagedatum, ref _kjrf_anlagedatum, ref value);}
        [StringLaenge(254)]
        public string kjrf_pruefsumme { get => _kjrf_pruefsumme; set => CheckPropertyChanged(Kw.kjrf_pruefsumme, ref _kjrf_pruefsumme, ref value);}
        public string kjrf_vergleich { get => _kjrf_vergleich; set => CheckPropertyChanged(Kw.kjrf_vergleich, ref _kjrf_vergleich, ref value); }
        public bool kjrf_abweichung { get => _kjrf_abweichung; set => CheckPropertyChanged(Kw.kjrf_abweichung, ref _kjrf_abweichung, ref value);}

        private byte _kjrf_mandant;
        private int _kjrf_key_fili;
        private byte _kjrf_kasse;
        private int _kjrf_key_kast;
        private int _kjrf_lfdnr;
        private int _kjrf_bonpos;
        private string _kjrf_bonnr;
        private string _kjrf_kasse_id;
        private string _kjrf_ref_typ;
        private string _kjrf_ref_name;
        private string _kjrf_ref_datum;
        private string _kjrf_ref_z_kasse_id;
        private int? _kjrf_ref_z_nr;
        private string _kjrf_ref_bon_id;
        private DateTime _kjrf_anlagedatum;
        private string _kjrf_pruefsumme;
        private string _kjrf_vergleich;
        private bool _kjrf_abweichung;

        /// <summary>
        /// Shared by all Kjrf instances; Error passes an empty column name for messages about the
        /// whole object, and the indexer passes the requested column.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KjrfPruefung();
        public string Error => ErmittleFehlermeldung(string.Empty, _Pruefung, this);
        public string this[string columnName] => ErmittleFehlermeldung(columnName, _Pruefung, this);
    }
}
