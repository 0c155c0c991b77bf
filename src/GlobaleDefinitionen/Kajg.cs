/*
 * Holds one record of kajg_ fields as an object whose setters all pass their name, backing field
 * and new value to CheckPropertyChanged from AbbildungBasis. Its key for the base class comes from
 * _ErmittleID, which pairs five fields with their names, while Kennzeichen, Schluessel and
 * Bezeichnung all return empty strings. ToString hands the whole object to an injected
 * IKajgPruefsummenErsteller, so its result depends on the field values at the moment of the call.
 * Error and the column indexer both ask one shared KajgPruefung through ErmittleFehlermeldung,
 * either for the whole object or for a single column.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Data;
using ElvoNex;
using ElvoNex.Kasse;
using ElvoNex.Tools.Text;
using GlobaleDefinitionen.Interfaces;
using GlobaleDefinitionen.Properties;

namespace GlobaleDefinitionen
{
    public class Kajg : AbbildungBasis, IAbbildung
    {
        /// <summary>
        /// Set once in the constructor and never replaced; ToString calls it without a null check,
        /// so the constructor argument must not be null for ToString to work.
        /// </summary>
        private readonly IKajgPruefsummenErsteller _KajgPruefsummenErsteller;
        /// <summary>
        /// Static, so one KajgPruefung instance serves every Kajg object; any state it kept would
        /// be shared across all of them.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KajgPruefung();
        private byte _kajg_mandant;
        private int _kajg_key_fili;
        private byte _kajg_kasse;
        private string _kajg_kasse_id;
        private int _kajg_key_kast;
        private string _kajg_bus_typ;
        private string _kajg_bus_name;
        private int? _kajg_agentur_id;
        private int _kajg_ust_schluessel;
        private decimal? _kajg_ums_brutto;
        private decimal? _kajg_ums_netto;
        private decimal? _kajg_ust;
        /// <summary>
        /// Not nullable: a new Kajg carries default(DateTime), which is DateTime.MinValue, until a
        /// value is assigned.
        /// </summary>
        private DateTime _kajg_anlagedatum;
        private string _kajg_pruefsumme;
        private string _kajg_vergleich;
        private bool _kajg_abweichung;

        /// <summary>
        /// Excluded from data-contract serialization; every instance returns the same empty string,
        /// so these three members cannot tell two Kajg objects apart.
        /// </summary>
        [IgnoreDataMember]
        public override IComparable Kennzeichen
        {
            get { return string.Empty; }
        }

        [IgnoreDataMember]
        public override object Schluessel
        {
            get { return string.Empty; }
        }

        [IgnoreDataMember]
        public override string Bezeichnung
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The parameterless path builds its own KajgPruefsummenErsteller; the second constructor
        /// lets a caller supply any other IKajgPruefsummenErsteller.
        /// </summary>
        public Kajg()
            : this(new KajgPruefsummenErsteller())
        {
        }

        public Kajg(IKajgPruefsummenErsteller kajgPruefsummenErsteller)
        {
            _KajgPruefsummenErsteller = kajgPruefsummenErsteller;
        }

        /// <summary>
        /// Computed anew on each call by the creator from this object, so the result follows later
        /// field changes; it is not a plain listing of the fields.
        /// </summary>
        public override string ToString()
        {
            return _KajgPruefsummenErsteller.ErstellePruefsummeFuer(this);
        }

        /// <summary>
        /// Key fields go in as one flat array with each name directly before its value; for fili 3,
        /// kasse 1, key_kast 7, bus_typ "X" and ust_schluessel 2 the array holds ten entries.
        /// kajg_mandant, the amounts and the dates are not included, so two objects differing only
        /// in those produce the same array.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return ErzeugeID(new object[]
                                 {
                                     "kajg_key_fili", kajg_key_fili,
                                     "kajg_kasse", kajg_kasse,
                                     "kajg_key_kast", kajg_key_kast,
                                     "kajg_bus_typ", kajg_bus_typ,
                                     "kajg_ust_schluessel", kajg_ust_schluessel
                                 });
        }

        /// <summary>
        /// Alias for kajg_mandant: getter and setter both go through that property, so setting
        /// Mandant runs the same CheckPropertyChanged call.
        /// </summary>
        public byte Mandant
        {
            get { return kajg_mandant; }
            set { kajg_mandant = value; }
        }

        public byte kajg_mandant
        {
            get { return _kajg_mandant; }
            set { CheckPropertyChanged("kajg_mandant", ref _kajg_mandant, ref value); }
        }

        public int kajg_key_fili
        {
            get { return _kajg_key_fili; }
            set { CheckPropertyChanged("kajg_key_fili", ref _kajg_key_fili, ref value); }
        }

        /// <summary>
        /// A byte, so only 0 to 255 can be stored; larger numbers need an explicit cast and would
        /// be truncated by it.
        /// </summary>
        public byte kajg_kasse
        {
            get { return _kajg_kasse; }
            set { CheckPropertyChanged("kajg_kasse", ref _kajg_kasse, ref value); }
        }

        [StringLaenge(40)]
        public string kajg_kasse_id
        {
            get { return _kajg_kasse_id; }
            set { CheckPropertyChanged("kajg_kasse_id", ref _kajg_kasse_id, ref value); }
        }

        public int kajg_key_kast
        {
            get { return _kajg_key_kast; }
            set { CheckPropertyChanged("kajg_key_kast", ref _kajg_key_kast, ref value); }
        }

        [StringLaenge(30)]
        public string kajg_bus_typ
        {
            get { return _kajg_bus_typ; }
            set { CheckPropertyChanged("kajg_bus_typ", ref _kajg_bus_typ, ref value); }
        }

        [StringLaenge(40)]
        public string kajg_bus_name
        {
            get { return _kajg_bus_name; }
            set { CheckPropertyChanged("kajg_bus_name", ref _kajg_bus_name, ref value); }
        }

        /// <summary>
        /// Nullable, so null stays a separate state from 0.
        /// </summary>
        public int? kajg_agentur_id
        {
            get { return _kajg_agentur_id; }
            set { CheckPropertyChanged("kajg_agentur_id", ref _kajg_agentur_id, ref value); }
        }

        public int kajg_ust_schluessel
        {
            get { return _kajg_ust_schluessel; }
            set { CheckPropertyChanged("kajg_ust_schluessel", ref _kajg_ust_schluessel, ref value); }
        }

        /// <summary>
        /// All three amounts are nullable, so null means no amount was set, not an amount of 0.
        /// </summary>
        public decimal? kajg_ums_brutto
        {
            get { return _kajg_ums_brutto; }
            set { CheckPropertyChanged("kajg_ums_brutto", ref _kajg_ums_brutto, ref value); }
        }

        public decimal? kajg_ums_netto
        {
            get { return _kajg_ums_netto; }
            set { CheckPropertyChanged("kajg_ums_netto", ref _kajg_ums_netto, ref value); }
        }

        public decimal? kajg_ust
        {
            get { return _kajg_ust; }
            set { CheckPropertyChanged("kajg_ust", ref _kajg_ust, ref value); }
        }

        public DateTime kajg_anlagedatum
        {
            get { return _kajg_anlagedatum; }
            set { CheckPropertyChanged("kajg_anlagedatum", ref _kajg_anlagedatum, ref value); }
        }

        [StringLaenge(254)]
        public string kajg_pruefsumme
        {
            get { return _kajg_pruefsumme; }
            set { CheckPropertyChanged("kajg_pruefsumme", ref _kajg_pruefsumme, ref value); }
        }

        public string kajg_vergleich
        {
            get { return _kajg_vergleich; }
            set { CheckPropertyChanged("kajg_vergleich", ref _kajg_vergleich, ref value); }
        }

        public bool kajg_abweichung
        {
            get { return _kajg_abweichung; }
            set { CheckPropertyChanged("kajg_abweichung", ref _kajg_abweichung, ref value); }
        }

        /// <summary>
        /// Passes string.Empty as the column name to ask KajgPruefung about the object as a whole.
        /// </summary>
        public string Error
        {
            get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); }
        }

        /// <summary>
        /// Same call as Error but with the caller's column name, for example "kajg_bus_typ", so
        /// each property can be checked on its own.
        /// </summary>
        public string this[string columnName]
        {
            get { return ErmittleFehlermeldung(columnName, _Pruefung, this); }
        }
    }
}
