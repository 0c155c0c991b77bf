/*
 * Holds one row of the kalw table as a data object whose properties pass their backing field and
 * column name to CheckPropertyChanged. Its identity has seven key columns, and the last of them is
 * the string kalw_waer, so a text value takes part in record identity here. ToString and
 * _ErmittleID list the same seven columns in the same order. Validation is delegated through
 * ErmittleFehlermeldung to one KalwPruefung shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Kassenjournal: Zahlungen je Zahlungsart und Waehrung (Tabelle kalw).
    /// </summary>
    public class Kalw : AbbildungBasis, IAbbildung, IDataErrorInfo
    {
        /// <summary>
        /// Key order in _ErmittleID and ToString is mandant, key_fili, kasse, key_kast,
        /// zahlungsart, lfdnr, waer. It follows the declaration order here except for waer, which
        /// is declared further down among the non-key fields.
        /// </summary>
        private byte _kalw_mandant;
        private int _kalw_key_fili;
        private byte _kalw_kasse;
        private int _kalw_key_kast;
        /// <summary>
        /// A byte key, so 0 to 255; it comes before lfdnr in the identity.
        /// </summary>
        private byte _kalw_zahlungsart;
        private int _kalw_lfdnr;
        /// <summary>
        /// anr and bezeichnung are plain strings outside the key; changing them leaves the identity
        /// unchanged.
        /// </summary>
        private string _kalw_anr;
        private string _kalw_bezeichnung;
        /// <summary>
        /// Nullable count, so null stays distinct from 0.
        /// </summary>
        private int? _kalw_menge;
        /// <summary>
        /// The only reference-typed key column: it is null until set, and that null is passed into
        /// ErzeugeID and string.Format as it stands.
        /// </summary>
        private string _kalw_waer;
        /// <summary>
        /// The amount and the foreign-currency pair (fremdwaer, betrag_fremdwaer) are stored side
        /// by side; this class performs no conversion between them.
        /// </summary>
        private decimal? _kalw_betrag;
        private string _kalw_fremdwaer;
        private decimal? _kalw_betrag_fremdwaer;
        /// <summary>
        /// Non-nullable, so DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _kalw_anlagedatum;
        /// <summary>
        /// Shared by every Kalw instance.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KalwPruefung();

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
            // string.Format prints a null argument as empty text, so while kalw_waer is unset the
            // result ends in "kalw_waer " with nothing after it; with zahlungsart 5 and lfdnr 7 it
            // contains "kalw_zahlungsart 5, kalw_lfdnr 7".
            return string.Format("kalw_mandant {0}, kalw_key_fili {1}, kalw_kasse {2}, kalw_key_kast {3}, kalw_zahlungsart {4}, kalw_lfdnr {5}, kalw_waer {6}", kalw_mandant, kalw_key_fili, kalw_kasse, kalw_key_kast, kalw_zahlungsart, kalw_lfdnr, kalw_waer);
        }

        #region AbbildungBasis

        protected override Dictionary<string, object> _ErmittleID()
        {
            // Seven name/value pairs, with waer included, so two payments that differ only by
            // currency code are separate records.
            return ErzeugeID("kalw_mandant", kalw_mandant, "kalw_key_fili", kalw_key_fili, "kalw_kasse", kalw_kasse, "kalw_key_kast", kalw_key_kast, "kalw_zahlungsart", kalw_zahlungsart, "kalw_lfdnr", kalw_lfdnr, "kalw_waer", kalw_waer);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return kalw_mandant; } set { kalw_mandant = value; } }

        /// <summary>"kalw_mandant" (Schluessel)</summary>
        public byte kalw_mandant { get { return _kalw_mandant; } set { CheckPropertyChanged("kalw_mandant", ref _kalw_mandant, ref value); } }

        /// <summary>"kalw_key_fili" (Schluessel)</summary>
        public int kalw_key_fili { get { return _kalw_key_fili; } set { CheckPropertyChanged("kalw_key_fili", ref _kalw_key_fili, ref value); } }

        /// <summary>"kalw_kasse" (Schluessel)</summary>
        public byte kalw_kasse { get { return _kalw_kasse; } set { CheckPropertyChanged("kalw_kasse", ref _kalw_kasse, ref value); } }

        /// <summary>"kalw_key_kast" (Schluessel)</summary>
        public int kalw_key_kast { get { return _kalw_key_kast; } set { CheckPropertyChanged("kalw_key_kast", ref _kalw_key_kast, ref value); } }

        /// <summary>"kalw_zahlungsart" (Schluessel)</summary>
        public byte kalw_zahlungsart { get { return _kalw_zahlungsart; } set { CheckPropertyChanged("kalw_zahlungsart", ref _kalw_zahlungsart, ref value); } }

        /// <summary>"kalw_lfdnr" (Schluessel)</summary>
        public int kalw_lfdnr { get { return _kalw_lfdnr; } set { CheckPropertyChanged("kalw_lfdnr", ref _kalw_lfdnr, ref value); } }

        /// <summary>"kalw_anr"</summary>
        [StringLaenge(50)]
        public string kalw_anr { get { return _kalw_anr; } set { CheckPropertyChanged("kalw_anr", ref _kalw_anr, ref value); } }

        /// <summary>"kalw_bezeichnung"</summary>
        [StringLaenge(100)]
        public string kalw_bezeichnung { get { return _kalw_bezeichnung; } set { CheckPropertyChanged("kalw_bezeichnung", ref _kalw_bezeichnung, ref value); } }

        /// <summary>"kalw_menge"</summary>
        public int? kalw_menge { get { return _kalw_menge; } set { CheckPropertyChanged("kalw_menge", ref _kalw_menge, ref value); } }

        /// <summary>"kalw_waer" (Schluessel)</summary>
        [StringLaenge(50)]
        public string kalw_waer { get { return _kalw_waer; } set { CheckPropertyChanged("kalw_waer", ref _kalw_waer, ref value); } }

        /// <summary>"kalw_betrag"</summary>
        public decimal? kalw_betrag { get { return _kalw_betrag; } set { CheckPropertyChanged("kalw_betrag", ref _kalw_betrag, ref value); } }

        /// <summary>"kalw_fremdwaer"</summary>
        [StringLaenge(50)]
        public string kalw_fremdwaer { get { return _kalw_fremdwaer; } set { CheckPropertyChanged("kalw_fremdwaer", ref _kalw_fremdwaer, ref value); } }

        /// <summary>"kalw_betrag_fremdwaer"</summary>
        public decimal? kalw_betrag_fremdwaer { get { return _kalw_betrag_fremdwaer; } set { CheckPropertyChanged("kalw_betrag_fremdwaer", ref _kalw_betrag_fremdwaer, ref value); } }

        /// <summary>"kalw_anlagedatum"</summary>
        public DateTime kalw_anlagedatum { get { return _kalw_anlagedatum; } set { CheckPropertyChanged("kalw_anlagedatum", ref _kalw_anlagedatum, ref value); } }

        #region IDataErrorInfo

        /// <summary>
        /// The empty column name requests the message for the whole record.
        /// </summary>
        public string Error { get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); } }

        /// <summary>
        /// The column name is forwarded unchanged, so it has to match one of the property names,
        /// which here equal the column names.
        /// </summary>
        public string this[string columnName] { get { return ErmittleFehlermeldung(columnName, _Pruefung, this); } }

        #endregion
    }
}
