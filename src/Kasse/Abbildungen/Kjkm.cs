/*
 * Represents one stored record identified by kjkm_key_fili, kjkm_kasse, kjkm_key_kast, kjkm_lfdnr
 * and kjkm_ust_id, carrying nullable decimal amounts, a checksum and comparison fields on top of
 * AbbildungBasis. Each setter passes its backing field, with the property's own name, through
 * CheckPropertyChanged, and Mandant is only an alias onto kjkm_mandant. ToString does not list the
 * fields but returns the text the injected checksum builder produces for this instance. Validation
 * for IDataErrorInfo is handed to ErmittleFehlermeldung together with one KjkmPruefung instance
 * shared by all objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

// ReSharper disable InconsistentNaming

namespace GlobaleDefinitionen
{
    public class Kjkm: AbbildungBasis, IAbbildung, IDataErrorInfo
    {
        /// <summary>
        /// Static and shared by every instance; both Error and the indexer pass this same checker
        /// to ErmittleFehlermeldung.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KjkmPruefung();
        private readonly ElvoNex.Kasse.IKjkmPruefsummenErsteller _KjkmPruefsummenErsteller;
        private byte _kjkm_mandant;
        private int _kjkm_key_fili;
        private byte _kjkm_kasse;
        private int _kjkm_key_kast;
        private int _kjkm_lfdnr;
        private short _kjkm_ust_id;
        private string _kjkm_bonnr;
        private string _kjkm_kasse_id;
        private decimal? _kjkm_betrag_brutto;
        private decimal? _kjkm_betrag_netto;
        private decimal? _kjkm_betrag_ust;
        private DateTime _kjkm_anlagedatum;
        private string _kjkm_pruefsumme;
        private string _kjkm_vergleich;
        private bool _kjkm_abweichung;

        /// <summary>
        /// Kennzeichen, Schluessel and Bezeichnung all return an empty string and are excluded from
        /// data-contract serialization by IgnoreDataMember.
        /// </summary>
        [IgnoreDataMember]
        public override IComparable Kennzeichen
        { get { return string.Empty; } }

        [IgnoreDataMember]
        public override object Schluessel
        { get { return string.Empty; } }

        [IgnoreDataMember]
        public override string Bezeichnung
        { get { return string.Empty; } }

        /// <summary>
        /// Wires in a new KjkmPruefsummenErsteller, so objects created without arguments still have
        /// a checksum builder for ToString.
        /// </summary>
        public Kjkm() : this(new ElvoNex.Kasse.KjkmPruefsummenErsteller()) { } 

        /// <summary>
        /// The builder is stored without a null check; construction with null succeeds, but a later
        /// ToString call then throws NullReferenceException.
        /// </summary>
        public Kjkm(ElvoNex.Kasse.IKjkmPruefsummenErsteller kjkmPruefsummenErsteller)
        {
            _KjkmPruefsummenErsteller = kjkmPruefsummenErsteller;
        }

        /// <summary>
        /// Because this returns the checksum text, string interpolation, concatenation or logging
        /// of a Kjkm runs the checksum builder instead of printing field values.
        /// </summary>
        public override string ToString()
        {
            return _KjkmPruefsummenErsteller.ErstellePruefsummeFuer(this);
        }

        /// <summary>
        /// The identity uses five properties and leaves out kjkm_mandant, so records that differ
        /// only in Mandant carry the same key values; each name passed matches its property name.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return ErzeugeID("kjkm_key_fili", kjkm_key_fili, "kjkm_kasse", kjkm_kasse,
                                "kjkm_key_kast", kjkm_key_kast, "kjkm_lfdnr", kjkm_lfdnr,
                                "kjkm_ust_id", kjkm_ust_id);
        }

        /// <summary>
        /// Reads and writes go through kjkm_mandant, so a change made via Mandant takes the same
        /// CheckPropertyChanged path.
        /// </summary>
        public byte Mandant
        {
            get { return kjkm_mandant; }
            set { kjkm_mandant = value; }
        }

        public byte kjkm_mandant
        {
            get { return _kjkm_mandant; }
            set { CheckPropertyChanged("kjkm_mandant", ref _kjkm_mandant, ref value); }
        }

        public int kjkm_key_fili
        {
            get { return _kjkm_key_fili; }
            set { CheckPropertyChanged("kjkm_key_fili", ref _kjkm_key_fili, ref value); }
        }

        public byte kjkm_kasse
        {
            get { return _kjkm_kasse; }
            set { CheckPropertyChanged("kjkm_kasse", ref _kjkm_kasse, ref value); }
        }

        public int kjkm_key_kast
        {
            get { return _kjkm_key_kast; }
            set { CheckPropertyChanged("kjkm_key_kast", ref _kjkm_key_kast, ref value); }
        }

        public int kjkm_lfdnr
        {
            get { return _kjkm_lfdnr; }
            set { CheckPropertyChanged("kjkm_lfdnr", ref _kjkm_lfdnr, ref value); }
        }

        public short kjkm_ust_id
        {
            get { return _kjkm_ust_id; }
            set { CheckPropertyChanged("kjkm_ust_id", ref _kjkm_ust_id, ref value); }
        }

        [StringLaenge(100)]
        public string kjkm_bonnr
        {
            get { return _kjkm_bonnr; }
            set { CheckPropertyChanged("kjkm_bonnr", ref _kjkm_bonnr, ref value); }

        }

        [StringLaenge(40)]
        public string kjkm_kasse_id
        {
            get { return _kjkm_kasse_id; }
            set { CheckPropertyChanged("kjkm_kasse_id", ref _kjkm_kasse_id, ref value); }
        }

        public decimal? kjkm_betrag_brutto
        {
            get { return _kjkm_betrag_brutto; }
            set { CheckPropertyChanged("kjkm_betrag_brutto", ref _kjkm_betrag_brutto, ref value); }
        }
        
        public decimal? kjkm_betrag_netto
        {
            get { return _kjkm_betrag_netto; }
            set { CheckPropertyChanged("kjkm_betrag_netto", ref _kjkm_betrag_netto, ref value); }
        }

        public decimal? kjkm_betrag_ust
        {
            get { return _kjkm_betrag_ust; }
            set { CheckPropertyChanged("kjkm_betrag_ust", ref _kjkm_betrag_ust, ref value); }
        }

        public DateTime kjkm_anlagedatum
        {
            get { return _kjkm_anlagedatum; }
            set { CheckPropertyChanged("kjkm_anlagedatum", ref _kjkm_anlagedatum, ref value); }
        }

        [StringLaenge(254)]
        public string kjkm_pruefsumme
        {
            get { return _kjkm_pruefsumme; }
            set { CheckPropertyChanged("kjkm_pruefsumme", ref _kjkm_pruefsumme, ref value); }
        }

        public string kjkm_vergleich
        {
            get { return _kjkm_vergleich; }
            set { CheckPropertyChanged("kjkm_vergleich", ref _kjkm_vergleich, ref value); }
        }

        public bool kjkm_abweichung
        {
            get { return _kjkm_abweichung; }
            set { CheckPropertyChanged("kjkm_abweichung", ref _kjkm_abweichung, ref value); }
        }
        
        #region IDataErrorInfo-Implementierung
        /// <summary>
        /// Error, the object-level message of IDataErrorInfo, passes an empty column name, while
        /// the indexer below passes the name of the property asked about; both use the same shared
        /// checker.
        /// </summary>
        public string Error
        {
            get
            {
                return ErmittleFehlermeldung(string.Empty, _Pruefung, this);
            }
        }
        public string this[string columnName]
        {
            get
            {
                return ErmittleFehlermeldung(columnName, _Pruefung, this); 
            }
        }
        #endregion
    }
}
