/*
 * Holds one record of kajm_ fields as an object whose setters all route the property name, backing
 * field and new value through CheckPropertyChanged from AbbildungBasis. _ErmittleID supplies four
 * fields with their names as the key, while Kennzeichen, Schluessel and Bezeichnung return empty
 * strings. ToString delegates to an injected IKajmPruefsummenErsteller, and Error plus the column
 * indexer both query one static KajmPruefung through ErmittleFehlermeldung.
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
    public class Kajm : AbbildungBasis, IAbbildung
    {
        /// <summary>
        /// Assigned once in the constructor; ToString uses it without a null check, so a null
        /// argument to the second constructor leaves ToString unusable.
        /// </summary>
        private readonly IKajmPruefsummenErsteller _KajmPruefsummenErsteller;
        /// <summary>
        /// Static: one KajmPruefung is shared by all Kajm objects.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KajmPruefung();
        private byte _kajm_mandant;
        private int _kajm_key_fili;
        private byte _kajm_kasse;
        private string _kajm_kasse_id;
        private int _kajm_key_kast;
        private int _kajm_schluessel;
        private decimal? _kajm_satz;
        private string _kajm_beschr;
        private DateTime _kajm_anlagedatum;
        private string _kajm_pruefsumme;
        private string _kajm_vergleich;
        private bool _kajm_abweichung;

        /// <summary>
        /// Excluded from data-contract serialization and constant across instances, so these three
        /// members carry no per-object information.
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
        /// Chains to the second constructor with a new KajmPruefsummenErsteller; tests or callers
        /// can pass their own implementation instead.
        /// </summary>
        public Kajm()
            : this(new KajmPruefsummenErsteller())
        {
        }

        public Kajm(IKajmPruefsummenErsteller kajmPruefsummenErsteller)
        {
            _KajmPruefsummenErsteller = kajmPruefsummenErsteller;
        }

        /// <summary>
        /// Returns whatever the creator builds from the current field values, recomputed each call.
        /// </summary>
        public override string ToString()
        {
            return _KajmPruefsummenErsteller.ErstellePruefsummeFuer(this);
        }

        /// <summary>
        /// Name and value alternate in the array; for fili 3, kasse 1, key_kast 7 and schluessel 12
        /// it holds eight entries. kajm_mandant, kajm_satz and the text fields are not part of it.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return ErzeugeID(new object[]
                                 {
                                     "kajm_key_fili", kajm_key_fili,
                                     "kajm_kasse", kajm_kasse,
                                     "kajm_key_kast", kajm_key_kast,
                                     "kajm_schluessel", kajm_schluessel
                                 });
        }

        /// <summary>
        /// Alias for kajm_mandant; reads and writes go through that property and its
        /// CheckPropertyChanged call.
        /// </summary>
        public byte Mandant
        {
            get { return kajm_mandant; }
            set { kajm_mandant = value; }
        }

        public byte kajm_mandant
        {
            get { return _kajm_mandant; }
            set { CheckPropertyChanged("kajm_mandant", ref _kajm_mandant, ref value); }
        }

        public int kajm_key_fili
        {
            get { return _kajm_key_fili; }
            set { CheckPropertyChanged("kajm_key_fili", ref _kajm_key_fili, ref value); }
        }

        public byte kajm_kasse
        {
            get { return _kajm_kasse; }
            set { CheckPropertyChanged("kajm_kasse", ref _kajm_kasse, ref value); }
        }

        [StringLaenge(40)]
        public string kajm_kasse_id
        {
            get { return _kajm_kasse_id; }
            set { CheckPropertyChanged("kajm_kasse_id", ref _kajm_kasse_id, ref value); }
        }

        public int kajm_key_kast
        {
            get { return _kajm_key_kast; }
            set { CheckPropertyChanged("kajm_key_kast", ref _kajm_key_kast, ref value); }
        }

        public int kajm_schluessel
        {
            get { return _kajm_schluessel; }
            set { CheckPropertyChanged("kajm_schluessel", ref _kajm_schluessel, ref value); }
        }

        /// <summary>
        /// Nullable, so null is kept apart from a value of 0.
        /// </summary>
        public decimal? kajm_satz
        {
            get { return _kajm_satz; }
            set { CheckPropertyChanged("kajm_satz", ref _kajm_satz, ref value); }
        }

        [StringLaenge(25)]
        public string kajm_beschr
        {
            get { return _kajm_beschr; }
            set { CheckPropertyChanged("kajm_beschr", ref _kajm_beschr, ref value); }
        }

        /// <summary>
        /// Not nullable: defaults to DateTime.MinValue on a new object until assigned.
        /// </summary>
        public DateTime kajm_anlagedatum
        {
            get { return _kajm_anlagedatum; }
            set { CheckPropertyChanged("kajm_anlagedatum", ref _kajm_anlagedatum, ref value); }
        }

        [StringLaenge(254)]
        public string kajm_pruefsumme
        {
            get { return _kajm_pruefsumme; }
            set { CheckPropertyChanged("kajm_pruefsumme", ref _kajm_pruefsumme, ref value); }
        }

        public string kajm_vergleich
        {
            get { return _kajm_vergleich; }
            set { CheckPropertyChanged("kajm_vergleich", ref _kajm_vergleich, ref value); }
        }

        public bool kajm_abweichung
        {
            get { return _kajm_abweichung; }
            set { CheckPropertyChanged("kajm_abweichung", ref _kajm_abweichung, ref value); }
        }

        /// <summary>
        /// The empty column name asks KajmPruefung about the whole object rather than one property.
        /// </summary>
        public string Error
        {
            get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); }
        }

        /// <summary>
        /// Forwards the given column name, so the validation covers only that property.
        /// </summary>
        public string this[string columnName]
        {
            get { return ErmittleFehlermeldung(columnName, _Pruefung, this); }
        }
    }
}
