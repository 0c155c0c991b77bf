/*
 * Holds one record of kajs_ fields, including two separate address blocks under the mand_ and
 * kass_ prefixes and text fields describing the kasse itself, as an object whose setters all pass
 * through CheckPropertyChanged from AbbildungBasis. Its key for the base class is built by
 * _ErmittleID from just three fields, so every other field can change without affecting that key.
 * Kennzeichen, Schluessel and Bezeichnung are fixed empty strings hidden from data-contract
 * serialization. ToString hands the object to an injected IKajsPruefsummenErsteller, and Error
 * plus the column indexer ask one static KajsPruefung through ErmittleFehlermeldung, either for
 * the whole object or for one column.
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
    public class Kajs : AbbildungBasis, IAbbildung
    {
        /// <summary>
        /// Set only in the constructor; ToString calls it directly, so it has to be non-null for
        /// ToString to return a value.
        /// </summary>
        private readonly IKajsPruefsummenErsteller _KajsPruefsummenErsteller;
        /// <summary>
        /// Static, so the same KajsPruefung instance validates every Kajs object.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KajsPruefung();
        private byte _kajs_mandant;
        private int _kajs_key_fili;
        private byte _kajs_kasse;
        private string _kajs_kasse_id;
        /// <summary>
        /// Nullable, like kajs_buchungstag and kajs_anlagedatum: a new object holds null for these
        /// dates instead of DateTime.MinValue.
        /// </summary>
        private DateTime? _kajs_erstellung;
        private int _kajs_key_kast;
        private DateTime? _kajs_buchungstag;
        private string _kajs_taxonomie_version;
        private string _kajs_start_id;
        private string _kajs_ende_id;
        private string _kajs_mand_name;
        private string _kajs_mand_strasse;
        private string _kajs_mand_plz;
        private string _kajs_mand_ort;
        private string _kajs_mand_land;
        private string _kajs_mand_stnr;
        private string _kajs_mand_ustid;
        /// <summary>
        /// Both payment totals are nullable, so null means no total was set, while 0 is a real
        /// total of zero.
        /// </summary>
        private decimal? _kajs_zahlungen;
        private decimal? _kajs_barzahlungen;
        private string _kajs_kass_name;
        private string _kajs_kass_strasse;
        private string _kajs_kass_plz;
        private string _kajs_kass_ort;
        private string _kajs_kass_land;
        private string _kajs_kass_ustid;
        private string _kajs_kasse_brand;
        private string _kajs_kasse_modell;
        private string _kajs_kasse_seriennr;
        private string _kajs_kasse_sw_brand;
        private string _kajs_kasse_sw_version;
        private string _kajs_kasse_basiswaeh_code;
        private string _kajs_keine_ust_zuordnung;
        private DateTime? _kajs_anlagedatum;
        private string _kajs_kass_standort;
        private string _kajs_pruefsumme;
        private string _kajs_vergleich;
        private bool _kajs_abweichung;

        /// <summary>
        /// Excluded from data-contract serialization; every instance returns the same empty string
        /// here and in the next two members, so they cannot distinguish records.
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
        /// Builds a default KajsPruefsummenErsteller and passes it on; the second constructor
        /// accepts any other IKajsPruefsummenErsteller.
        /// </summary>
        public Kajs()
            : this(new KajsPruefsummenErsteller())
        {
        }

        public Kajs(IKajsPruefsummenErsteller kajsPruefsummenErsteller)
        {
            _KajsPruefsummenErsteller = kajsPruefsummenErsteller;
        }

        /// <summary>
        /// Recomputed on every call from the current field values by the injected creator, so the
        /// result follows later changes to any field that creator reads.
        /// </summary>
        public override string ToString()
        {
            return _KajsPruefsummenErsteller.ErstellePruefsummeFuer(this);
        }

        /// <summary>
        /// Only three fields make up the key, each name placed directly before its value; for fili
        /// 3, kasse 1 and key_kast 7 the array holds six entries. Two objects with equal values in
        /// these three but different dates, addresses or totals produce the same array.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return ErzeugeID(new object[]
                                 {
                                     "kajs_key_fili", kajs_key_fili,
                                     "kajs_kasse", kajs_kasse,
                                     "kajs_key_kast", kajs_key_kast
                                 });
        }

        /// <summary>
        /// Alias for kajs_mandant; both accessors delegate to it, so a write here runs the same
        /// CheckPropertyChanged call.
        /// </summary>
        public byte Mandant
        {
            get { return kajs_mandant; }
            set { kajs_mandant = value; }
        }

        public byte kajs_mandant
        {
            get { return _kajs_mandant; }
            set { CheckPropertyChanged("kajs_mandant", ref _kajs_mandant, ref value); }
        }

        public int kajs_key_fili
        {
            get { return _kajs_key_fili; }
            set { CheckPropertyChanged("kajs_key_fili", ref _kajs_key_fili, ref value); }
        }

        /// <summary>
        /// A byte, so only 0 to 255 fit; larger numbers need an explicit cast, which truncates
        /// them.
        /// </summary>
        public byte kajs_kasse
        {
            get { return _kajs_kasse; }
            set { CheckPropertyChanged("kajs_kasse", ref _kajs_kasse, ref value); }
        }

        [StringLaenge(40)]
        public string kajs_kasse_id
        {
            get { return _kajs_kasse_id; }
            set { CheckPropertyChanged("kajs_kasse_id", ref _kajs_kasse_id, ref value); }
        }

        public DateTime? kajs_erstellung
        {
            get { return _kajs_erstellung; }
            set { CheckPropertyChanged("kajs_erstellung", ref _kajs_erstellung, ref value); }
        }

        public int kajs_key_kast
        {
            get { return _kajs_key_kast; }
            set { CheckPropertyChanged("kajs_key_kast", ref _kajs_key_kast, ref value); }
        }

        public DateTime? kajs_buchungstag
        {
            get { return _kajs_buchungstag; }
            set { CheckPropertyChanged("kajs_buchungstag", ref _kajs_buchungstag, ref value); }
        }

        /// <summary>
        /// Each StringLaenge value in this class is set per property, for example 10 here, 40 for
        /// the ids and 255 for the kasse brand, model and software fields; changing one changes
        /// only that property's attribute.
        /// </summary>
        [StringLaenge(10)]
        public string kajs_taxonomie_version
        {
            get { return _kajs_taxonomie_version; }
            set { CheckPropertyChanged("kajs_taxonomie_version", ref _kajs_taxonomie_version, ref value); }
        }

        [StringLaenge(40)]
        public string kajs_start_id
        {
            get { return _kajs_start_id; }
            set { CheckPropertyChanged("kajs_start_id", ref _kajs_start_id, ref value); }
        }

        [StringLaenge(40)]
        public string kajs_ende_id
        {
            get { return _kajs_ende_id; }
            set { CheckPropertyChanged("kajs_ende_id", ref _kajs_ende_id, ref value); }
        }

        [StringLaenge(60)]
        public string kajs_mand_name
        {
            get { return _kajs_mand_name; }
            set { CheckPropertyChanged("kajs_mand_name", ref _kajs_mand_name, ref value); }
        }

        [StringLaenge(60)]
        public string kajs_mand_strasse
        {
            get { return _kajs_mand_strasse; }
            set { CheckPropertyChanged("kajs_mand_strasse", ref _kajs_mand_strasse, ref value); }
        }

        [StringLaenge(10)]
        public string kajs_mand_plz
        {
            get { return _kajs_mand_plz; }
            set { CheckPropertyChanged("kajs_mand_plz", ref _kajs_mand_plz, ref value); }
        }

        [StringLaenge(62)]
        public string kajs_mand_ort
        {
            get { return _kajs_mand_ort; }
            set { CheckPropertyChanged("kajs_mand_ort", ref _kajs_mand_ort, ref value); }
        }

        /// <summary>
        /// Length 3 is declared here and on kajs_kass_land and kajs_kasse_basiswaeh_code.
        /// </summary>
        [StringLaenge(3)]
        public string kajs_mand_land
        {
            get { return _kajs_mand_land; }
            set { CheckPropertyChanged("kajs_mand_land", ref _kajs_mand_land, ref value); }
        }

        [StringLaenge(20)]
        public string kajs_mand_stnr
        {
            get { return _kajs_mand_stnr; }
            set { CheckPropertyChanged("kajs_mand_stnr", ref _kajs_mand_stnr, ref value); }
        }

        /// <summary>
        /// Declared with length 15, the same as kajs_kass_ustid in the kass_ block.
        /// </summary>
        [StringLaenge(15)]
        public string kajs_mand_ustid
        {
            get { return _kajs_mand_ustid; }
            set { CheckPropertyChanged("kajs_mand_ustid", ref _kajs_mand_ustid, ref value); }
        }

        public decimal? kajs_zahlungen
        {
            get { return _kajs_zahlungen; }
            set { CheckPropertyChanged("kajs_zahlungen", ref _kajs_zahlungen, ref value); }
        }

        public decimal? kajs_barzahlungen
        {
            get { return _kajs_barzahlungen; }
            set { CheckPropertyChanged("kajs_barzahlungen", ref _kajs_barzahlungen, ref value); }
        }

        /// <summary>
        /// Start of the kass_ address block; it mirrors the mand_ fields with the same lengths (60,
        /// 60, 10, 62, 3, 15), but has no counterpart to kajs_mand_stnr.
        /// </summary>
        [StringLaenge(60)]
        public string kajs_kass_name
        {
            get { return _kajs_kass_name; }
            set { CheckPropertyChanged("kajs_kass_name", ref _kajs_kass_name, ref value); }
        }

        [StringLaenge(60)]
        public string kajs_kass_strasse
        {
            get { return _kajs_kass_strasse; }
            set { CheckPropertyChanged("kajs_kass_strasse", ref _kajs_kass_strasse, ref value); }
        }

        [StringLaenge(10)]
        public string kajs_kass_plz
        {
            get { return _kajs_kass_plz; }
            set { CheckPropertyChanged("kajs_kass_plz", ref _kajs_kass_plz, ref value); }
        }

        [StringLaenge(62)]
        public string kajs_kass_ort
        {
            get { return _kajs_kass_ort; }
            set { CheckPropertyChanged("kajs_kass_ort", ref _kajs_kass_ort, ref value); }
        }

        [StringLaenge(3)]
        public string kajs_kass_land
        {
            get { return _kajs_kass_land; }
            set { CheckPropertyChanged("kajs_kass_land", ref _kajs_kass_land, ref value); }
        }

        [StringLaenge(15)]
        public string kajs_kass_ustid
        {
            get { return _kajs_kass_ustid; }
            set { CheckPropertyChanged("kajs_kass_ustid", ref _kajs_kass_ustid, ref value); }
        }

        [StringLaenge(255)]
        public string kajs_kasse_brand
        {
            get { return _kajs_kasse_brand; }
            set { CheckPropertyChanged("kajs_kasse_brand", ref _kajs_kasse_brand, ref value); }
        }

        [StringLaenge(255)]
        public string kajs_kasse_modell
        {
            get { return _kajs_kasse_modell; }
            set { CheckPropertyChanged("kajs_kasse_modell", ref _kajs_kasse_modell, ref value); }
        }

        [StringLaenge(70)]
        public string kajs_kasse_seriennr
        {
            get { return _kajs_kasse_seriennr; }
            set { CheckPropertyChanged("kajs_kasse_seriennr", ref _kajs_kasse_seriennr, ref value); }
        }

        [StringLaenge(255)]
        public string kajs_kasse_sw_brand
        {
            get { return _kajs_kasse_sw_brand; }
            set { CheckPropertyChanged("kajs_kasse_sw_brand", ref _kajs_kasse_sw_brand, ref value); }
        }

        [StringLaenge(255)]
        public string kajs_kasse_sw_version
        {
            get { return _kajs_kasse_sw_version; }
            set { CheckPropertyChanged("kajs_kasse_sw_version", ref _kajs_kasse_sw_version, ref value); }
        }

        [StringLaenge(3)]
        public string kajs_kasse_basiswaeh_code
        {
            get { return _kajs_kasse_basiswaeh_code; }
            set { CheckPropertyChanged("kajs_kasse_basiswaeh_code", ref _kajs_kasse_basiswaeh_code, ref value); }
        }

        /// <summary>
        /// Declared with length 1, so the property holds at most a single character or null.
        /// </summary>
        [StringLaenge(1)]
        public string kajs_keine_ust_zuordnung
        {
            get { return _kajs_keine_ust_zuordnung; }
            set { CheckPropertyChanged("kajs_keine_ust_zuordnung", ref _kajs_keine_ust_zuordnung, ref value); }
        }

        public DateTime? kajs_anlagedatum
        {
            get { return _kajs_anlagedatum; }
            set { CheckPropertyChanged("kajs_anlagedatum", ref _kajs_anlagedatum, ref value); }
        }

        /// <summary>
        /// Belongs with the kass_ fields but sits after kajs_anlagedatum; the position in the class
        /// has no effect on its attribute or key use.
        /// </summary>
        [StringLaenge(60)]
        public string kajs_kass_standort
        {
            get { return _kajs_kass_standort; }
            set { CheckPropertyChanged("kajs_kass_standort", ref _kajs_kass_standort, ref value); }
        }

        /// <summary>
        /// Declared with length 254; kajs_vergleich below has no length attribute.
        /// </summary>
        [StringLaenge(254)]
        public string kajs_pruefsumme
        {
            get { return _kajs_pruefsumme; }
            set { CheckPropertyChanged("kajs_pruefsumme", ref _kajs_pruefsumme, ref value); }
        }

        public string kajs_vergleich
        {
            get { return _kajs_vergleich; }
            set { CheckPropertyChanged("kajs_vergleich", ref _kajs_vergleich, ref value); }
        }

        /// <summary>
        /// A plain bool, so a new object starts with false.
        /// </summary>
        public bool kajs_abweichung
        {
            get { return _kajs_abweichung; }
            set { CheckPropertyChanged("kajs_abweichung", ref _kajs_abweichung, ref value); }
        }

        /// <summary>
        /// Passes string.Empty as the column name so KajsPruefung reports on the object as a whole.
        /// </summary>
        public string Error
        {
            get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); }
        }

        /// <summary>
        /// Passes the caller's column name, for example "kajs_mand_plz", so only that property is
        /// checked.
        /// </summary>
        public string this[string columnName]
        {
            get { return ErmittleFehlermeldung(columnName, _Pruefung, this); }
        }
    }
}
