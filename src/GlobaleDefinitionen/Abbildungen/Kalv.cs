/*
 * Holds one row of the kalv table in the same pattern as the other journal records: private
 * fields, properties whose setters route through CheckPropertyChanged with the column name, and
 * IDataErrorInfo members that ask a shared KalvPruefung through ErmittleFehlermeldung. Its
 * identity has six key columns, with posart as the last one, and ToString prints the same six.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Kassenjournal: Verkaeufe je Positionsart (Tabelle kalv).
    /// </summary>
    public class Kalv : AbbildungBasis, IAbbildung, IDataErrorInfo
    {
        /// <summary>
        /// Key columns are mandant, key_fili, kasse, key_kast, lfdnr and posart, in this order in
        /// both _ErmittleID and ToString.
        /// </summary>
        private byte _kalv_mandant;
        private int _kalv_key_fili;
        private byte _kalv_kasse;
        private int _kalv_key_kast;
        private int _kalv_lfdnr;
        /// <summary>
        /// Unlike kalu_posart, this posart is a non-nullable byte and part of the key, so for fixed
        /// values of the other five keys it can tell apart at most 256 rows (0 to 255).
        /// </summary>
        private byte _kalv_posart;
        /// <summary>
        /// Number and description are plain strings and stay null until set; neither takes part in
        /// the identity.
        /// </summary>
        private string _kalv_nummer;
        private string _kalv_bezeichnung;
        /// <summary>
        /// Quantity and amount are nullable, so null means "not set" as distinct from 0; the class
        /// does not compute the amount from the quantity.
        /// </summary>
        private int? _kalv_menge;
        private decimal? _kalv_betrag;
        /// <summary>
        /// Non-nullable, so an unfilled instance holds DateTime.MinValue.
        /// </summary>
        private DateTime _kalv_anlagedatum;
        /// <summary>
        /// One KalvPruefung instance is shared by all Kalv records.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KalvPruefung();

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

        public override string ToString()
        {
            // With mandant 1, fili 12, kasse 3, kast 40, lfdnr 7 and posart 2 the text ends in
            // "kalv_lfdnr 7, kalv_posart 2".
            return string.Format("kalv_mandant {0}, kalv_key_fili {1}, kalv_kasse {2}, kalv_key_kast {3}, kalv_lfdnr {4}, kalv_posart {5}", kalv_mandant, kalv_key_fili, kalv_kasse, kalv_key_kast, kalv_lfdnr, kalv_posart);
        }

        #region AbbildungBasis

        protected override Dictionary<string, object> _ErmittleID()
        {
            // Because posart is part of the identity, two rows that differ only in posart count as
            // different records.
            return ErzeugeID("kalv_mandant", kalv_mandant, "kalv_key_fili", kalv_key_fili, "kalv_kasse", kalv_kasse, "kalv_key_kast", kalv_key_kast, "kalv_lfdnr", kalv_lfdnr, "kalv_posart", kalv_posart);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return kalv_mandant; } set { kalv_mandant = value; } }

        /// <summary>"kalv_mandant" (Schluessel)</summary>
        public byte kalv_mandant { get { return _kalv_mandant; } set { CheckPropertyChanged("kalv_mandant", ref _kalv_mandant, ref value); } }

        /// <summary>"kalv_key_fili" (Schluessel)</summary>
        public int kalv_key_fili { get { return _kalv_key_fili; } set { CheckPropertyChanged("kalv_key_fili", ref _kalv_key_fili, ref value); } }

        /// <summary>"kalv_kasse" (Schluessel)</summary>
        public byte kalv_kasse { get { return _kalv_kasse; } set { CheckPropertyChanged("kalv_kasse", ref _kalv_kasse, ref value); } }

        /// <summary>"kalv_key_kast" (Schluessel)</summary>
        public int kalv_key_kast { get { return _kalv_key_kast; } set { CheckPropertyChanged("kalv_key_kast", ref _kalv_key_kast, ref value); } }

        /// <summary>"kalv_lfdnr" (Schluessel)</summary>
        public int kalv_lfdnr { get { return _kalv_lfdnr; } set { CheckPropertyChanged("kalv_lfdnr", ref _kalv_lfdnr, ref value); } }

        /// <summary>"kalv_posart" (Schluessel)</summary>
        public byte kalv_posart { get { return _kalv_posart; } set { CheckPropertyChanged("kalv_posart", ref _kalv_posart, ref value); } }

        /// <summary>"kalv_nummer"</summary>
        [StringLaenge(50)]
        public string kalv_nummer { get { return _kalv_nummer; } set { CheckPropertyChanged("kalv_nummer", ref _kalv_nummer, ref value); } }

        /// <summary>"kalv_bezeichnung"</summary>
        [StringLaenge(100)]
        public string kalv_bezeichnung { get { return _kalv_bezeichnung; } set { CheckPropertyChanged("kalv_bezeichnung", ref _kalv_bezeichnung, ref value); } }

        /// <summary>"kalv_menge"</summary>
        public int? kalv_menge { get { return _kalv_menge; } set { CheckPropertyChanged("kalv_menge", ref _kalv_menge, ref value); } }

        /// <summary>"kalv_betrag"</summary>
        public decimal? kalv_betrag { get { return _kalv_betrag; } set { CheckPropertyChanged("kalv_betrag", ref _kalv_betrag, ref value); } }

        /// <summary>"kalv_anlagedatum"</summary>
        public DateTime kalv_anlagedatum { get { return _kalv_anlagedatum; } set { CheckPropertyChanged("kalv_anlagedatum", ref _kalv_anlagedatum, ref value); } }

        #region IDataErrorInfo

        /// <summary>
        /// An empty column name requests the object-level message from ErmittleFehlermeldung.
        /// </summary>
        public string Error { get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); } }

        /// <summary>
        /// Column name as given by the caller, such as a WPF binding, which matches the property
        /// names here.
        /// </summary>
        public string this[string columnName] { get { return ErmittleFehlermeldung(columnName, _Pruefung, this); } }

        #endregion
    }
}
