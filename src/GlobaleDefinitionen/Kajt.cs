/*
 * Holds one TSE information record for a register session, keyed through the base class by branch
 * key, register, session key and TSE id. Every property setter routes its backing field through
 * CheckPropertyChanged, and Mandant is a second name for kajt_mandant. The constructor takes a
 * checksum creator, by default a new KajtPruefsummenErsteller, and ToString uses it to return the
 * record's checksum instead of readable text. Validation messages come from one static
 * KajtPruefung. Equality and hashing cover the data fields, including the TSE log by content, but
 * leave out the checksum, the comparison value and the deviation flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ElvoNex.Kasse;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Abbildung/Tabelle/Model KAJT (Kasse Additional Info Tse)
    /// </summary>
    public class Kajt : AbbildungBasis, IEquatable<Kajt>, IAbbildung
    {
        /// <summary>
        /// Set once by the constructor and read only by ToString.
        /// </summary>
        private readonly IKajtPruefsummenErsteller _KajtPruefsummenErsteller;
        private byte _kajt_mandant;
        private Int32 _kajt_key_fili;
        private byte _kajt_kasse;
        private string _kajt_kasse_id;
        private Int32 _kajt_key_kast;
        private Int32 _kajt_id;
        private string _kajt_serial;
        private string _kajt_sig_algo;
        private string _kajt_zeitformat;
        private string _kajt_pd_encoding;
        private string _kajt_public_key;
        private DateTime _kajt_anlagedatum;
        private string _kajt_zertifikat;
        private Int32 _kajt_zertifikat_laenge;
        /// <summary>
        /// Compared and hashed by content rather than by reference, see Equals and GetHashCode.
        /// </summary>
        private byte[] _kajt_tse_log;
        /// <summary>
        /// This field and the two after it are left out of Equals and GetHashCode, so storing a
        /// checksum, a comparison value or a deviation flag never makes two records unequal and
        /// never changes the hash.
        /// </summary>
        private string _kajt_pruefsumme;
        private string _kajt_vergleich;
        private Boolean _kajt_abweichung;

        #region #### abstract Basis override ####

        /// <inheritdoc />
        [IgnoreDataMember]
        public override IComparable Kennzeichen
        {
            // Returns an empty string whatever the record holds, as do Schluessel and Bezeichnung
            // below.
            get { return string.Empty; }
        }

        /// <inheritdoc />
        [IgnoreDataMember]
        public override Object Schluessel
        {
            get { return string.Empty; }
        }

        /// <inheritdoc />
        [IgnoreDataMember]
        public override String Bezeichnung
        {
            get { return string.Empty; }
        }

        #endregion
        #region #### Konstrukor ####

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public Kajt()
            :this(new KajtPruefsummenErsteller())
        {
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public Kajt(IKajtPruefsummenErsteller kajtPruefsummenErsteller)
        {
            // Stored as given, with no null check, so a null creator shows up only when ToString
            // runs, as a NullReferenceException. Passing a different creator changes what ToString
            // returns without touching the record's data.
            _KajtPruefsummenErsteller = kajtPruefsummenErsteller;
        }

        #endregion
        #region #### ToString() ####

        /// <summary>
        /// überschreibt den Standard ToString()-Befehl und gibt die Prüfsumme des Datensatzes zurück
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Returns the checksum computed for this record, not a description. String
            // concatenation or interpolation of a Kajt therefore shows that value and runs the
            // checksum computation every time.
            return _KajtPruefsummenErsteller.ErstellePruefsummeFuer(this);
        }

        #endregion
        #region #### IEquatable ####

        /// <inheritdoc />
        public bool Equals(Kajt other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Compares the backing fields directly: == on strings is ordinal and treats null as
            // equal to null, and DateTime.Equals compares ticks. The TSE log goes through
            // StructuralEqualityComparer, which compares element by element. Two separate arrays
            // holding 0x01, 0x02 are equal, and two null logs are equal, but a null log does not
            // equal an empty array.
            return _kajt_mandant == other._kajt_mandant && _kajt_key_fili == other._kajt_key_fili && _kajt_kasse == other._kajt_kasse && _kajt_kasse_id == other._kajt_kasse_id && _kajt_key_kast == other._kajt_key_kast && _kajt_id == other._kajt_id && _kajt_serial == other._kajt_serial && _kajt_sig_algo == other._kajt_sig_algo && _kajt_zeitformat == other._kajt_zeitformat && _kajt_pd_encoding == other._kajt_pd_encoding && _kajt_public_key == other._kajt_public_key && _kajt_anlagedatum.Equals(other._kajt_anlagedatum) && _kajt_zertifikat == other._kajt_zertifikat && _kajt_zertifikat_laenge == other._kajt_zertifikat_laenge && StructuralComparisons.StructuralEqualityComparer.Equals(_kajt_tse_log, other._kajt_tse_log);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires an exact type match, so an instance of a derived class never equals a plain
            // Kajt, even with identical fields.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((Kajt) obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 chain wrap on overflow. All the hashed fields are
            // settable, so changing a record held as a dictionary key or set member changes its
            // hash.
            unchecked
            {
                var hashCode = _kajt_mandant.GetHashCode();
                hashCode = (hashCode*397) ^ _kajt_key_fili;
                hashCode = (hashCode*397) ^ _kajt_kasse.GetHashCode();
                hashCode = (hashCode*397) ^ (_kajt_kasse_id != null ? _kajt_kasse_id.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ _kajt_key_kast;
                hashCode = (hashCode*397) ^ _kajt_id;
                hashCode = (hashCode*397) ^ (_kajt_serial != null ? _kajt_serial.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_kajt_sig_algo != null ? _kajt_sig_algo.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_kajt_zeitformat != null ? _kajt_zeitformat.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_kajt_pd_encoding != null ? _kajt_pd_encoding.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_kajt_public_key != null ? _kajt_public_key.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ _kajt_anlagedatum.GetHashCode();
                hashCode = (hashCode*397) ^ (_kajt_zertifikat != null ? _kajt_zertifikat.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ _kajt_zertifikat_laenge;
                // Hashes the log by content to match the structural comparison in Equals, so
                // arrays with the same bytes contribute the same value. A null log contributes 0.
                hashCode = (hashCode*397) ^ (_kajt_tse_log != null ? StructuralComparisons.StructuralEqualityComparer.GetHashCode(_kajt_tse_log) : 0);
                return hashCode;
            }
        }

        #endregion
        #region #### _ErmittleID ####

        /// <inheritdoc />
        protected override Dictionary<string, object> _ErmittleID()
        {
            // The ID is built from these four properties only, and kajt_mandant and kajt_kasse_id
            // are not part of it. Records with key_fili 3, kasse 1, key_kast 500 and id 2 share an
            // ID even if their serial numbers differ.
            return ErzeugeID
            (
                nameof(kajt_key_fili), kajt_key_fili,
                nameof(kajt_kasse), kajt_kasse,
                nameof(kajt_key_kast), kajt_key_kast,
                nameof(kajt_id), kajt_id
            );
        }

        #endregion
        #region #### Mandant ####

        /// <summary>
        /// zum Erzeugen der Uebergabeparameter
        /// </summary>
        public Byte Mandant
        {
            // Reads and writes go through the kajt_mandant property, including its
            // CheckPropertyChanged call, so both names use one backing field.
            get { return kajt_mandant; }
            set { kajt_mandant = value; }
        }

        /// <summary>
        /// One validator instance, created once and shared by all Kajt objects.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KajtPruefung();

        /// <inheritdoc />
        public String Error
        {
            // An empty column name asks the validator for the message about the whole record. The
            // indexer below passes a single column name instead.
            get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); }
        }

        /// <inheritdoc />
        public String this[string columnName]
        {
            get { return ErmittleFehlermeldung(columnName, _Pruefung, this); }
        }

        #endregion
        #region #### Properties ####

        /// <summary>
        /// gibt den Filialmandant zurück
        /// </summary>
        public Byte kajt_mandant
        {
            get { return _kajt_mandant; }
            // Each setter passes the property name and the backing field by reference to
            // CheckPropertyChanged. nameof keeps the passed name in step with the property when it
            // is renamed.
            set { CheckPropertyChanged(nameof(kajt_mandant), ref _kajt_mandant, ref value); }
        }

        /// <summary>
        /// gibt den Schlüssel der Filiale zurück (Referential Integrity) KAJT.KEY_FILI = FILIALE.KEY_FILI
        /// </summary>
        public Int32 kajt_key_fili
        {
            get { return _kajt_key_fili; }
            set { CheckPropertyChanged(nameof(kajt_key_fili), ref _kajt_key_fili, ref value); }
        }

        /// <summary>
        /// gibt die TSE-Kasse zurück
        /// </summary>
        public Byte kajt_kasse
        {
            get { return _kajt_kasse; }
            set { CheckPropertyChanged(nameof(kajt_kasse), ref _kajt_kasse, ref value); }
        }

        /// <summary>
        /// gibt die Kassen-ID zurück
        /// </summary>
        [StringLaenge(40)]
        public string kajt_kasse_id
        {
            // The length of 40 is declared only by the attribute. This setter accepts any length,
            // as do the other string setters in this class.
            get { return _kajt_kasse_id; }
            set { CheckPropertyChanged(nameof(kajt_kasse_id), ref _kajt_kasse_id, ref value); }
        }

        /// <summary>
        /// gibt den Schlüssel der Kassensitzung zurück (Referential Integrity) KASSENSITZUNG.KEY_KAST = KAJT.KEY_KAST
        /// </summary>
        public Int32 kajt_key_kast
        {
            get { return _kajt_key_kast; }
            set { CheckPropertyChanged(nameof(kajt_key_kast), ref _kajt_key_kast, ref value); }
        }

        /// <summary>
        /// gibt die TserID zurück
        /// </summary>
        public Int32 kajt_id
        {
            get { return _kajt_id; }
            set { CheckPropertyChanged(nameof(kajt_id), ref _kajt_id, ref value); }
        }

        /// <summary>
        /// gibt die TSE-Seriennummer zurück
        /// </summary>
        [StringLaenge(68)]
        public string kajt_serial
        {
            get { return _kajt_serial; }
            set { CheckPropertyChanged(nameof(kajt_serial), ref _kajt_serial, ref value); }
        }

        /// <summary>
        /// gibt den Signatur-Algo zurück
        /// </summary>
        [StringLaenge(21)]
        public string kajt_sig_algo
        {
            get { return _kajt_sig_algo; }
            set { CheckPropertyChanged(nameof(kajt_sig_algo), ref _kajt_sig_algo, ref value); }
        }

        /// <summary>
        /// gibt das Zeitformat zurück
        /// </summary>
        [StringLaenge(31)]
        public string kajt_zeitformat
        {
            get { return _kajt_zeitformat; }
            set { CheckPropertyChanged(nameof(kajt_zeitformat), ref _kajt_zeitformat, ref value); }
        }

        /// <summary>
        /// gibt den Pd-Encoding zurück
        /// </summary>
        [StringLaenge(5)]
        public string kajt_pd_encoding
        {
            get { return _kajt_pd_encoding; }
            set { CheckPropertyChanged(nameof(kajt_pd_encoding), ref _kajt_pd_encoding, ref value); }
        }

        /// <summary>
        /// gibt den Public-Key zurück
        /// </summary>
        [StringLaenge(512)]
        public string kajt_public_key
        {
            get { return _kajt_public_key; }
            set { CheckPropertyChanged(nameof(kajt_public_key), ref _kajt_public_key, ref value); }
        }

        /// <summary>
        /// gibt das Anlagedatum zurück
        /// </summary>
        public DateTime kajt_anlagedatum
        {
            get { return _kajt_anlagedatum; }
            set { CheckPropertyChanged(nameof(kajt_anlagedatum), ref _kajt_anlagedatum, ref value); }
        }

        /// <summary>
        /// gibt der TSE-Zertifikatsinhalt zurück
        /// </summary>
        [StringLaenge(1073741823)]
        public string kajt_zertifikat
        {
            get { return _kajt_zertifikat; }
            set { CheckPropertyChanged(nameof(kajt_zertifikat), ref _kajt_zertifikat, ref value); }
        }

        /// <summary>
        /// gibt die TSE-Zertifikatslänge zurück
        /// </summary>
        public Int32 kajt_zertifikat_laenge
        {
            // Stored separately from kajt_zertifikat. Nothing in this class derives it from the
            // certificate text or checks the two against each other.
            get { return _kajt_zertifikat_laenge; }
            set { CheckPropertyChanged(nameof(kajt_zertifikat_laenge), ref _kajt_zertifikat_laenge, ref value); }
        }

        /// <summary>
        /// gibt den Log-Inhalt zurück
        /// </summary>
        public byte[] kajt_tse_log
        {
            // Returns the stored array itself. Changing its bytes through this reference changes
            // the record, its equality and its hash without going through the setter.
            get { return _kajt_tse_log; }
            set { CheckPropertyChanged(nameof(kajt_tse_log), ref _kajt_tse_log, ref value); }
        }
        /// <summary>
        /// gibt die Prüfsumme des Datensatzes zurück
        /// </summary>
        [StringLaenge(254)]
        public string kajt_pruefsumme
        {
            get { return _kajt_pruefsumme; }
            set { CheckPropertyChanged(nameof(kajt_pruefsumme), ref _kajt_pruefsumme, ref value); }
        }

        /// <summary>
        /// gibt die Vergleichsprüfsumme des Datensatzes zurück
        /// </summary>
        public string kajt_vergleich
        {
            get { return _kajt_vergleich; }
            set { CheckPropertyChanged(nameof(kajt_vergleich), ref _kajt_vergleich, ref value); }
        }

        /// <summary>
        /// gibt true zurück, wenn eine Abweichung in der DatenbankPrüfsumme und der übergebenen Prüfsumme vorliegt
        /// </summary>
        public bool kajt_abweichung
        {
            // Only stored here. Nothing in this class compares kajt_pruefsumme with kajt_vergleich
            // to set this flag.
            get { return _kajt_abweichung; }
            set { CheckPropertyChanged(nameof(kajt_abweichung), ref _kajt_abweichung, ref value); }
        }

        #endregion
    }
}
