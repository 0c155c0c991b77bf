/*
 * Holds one row of the kalu table as a plain data object: each column has a private backing field
 * and a public property whose setter hands that field, by reference, together with the column name
 * to CheckPropertyChanged. The five key columns feed both ToString and _ErmittleID, so the debug
 * text and the record identity list the same fields in the same order. Validation is delegated
 * through ErmittleFehlermeldung to one shared KaluPruefung, which backs both IDataErrorInfo
 * members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Kassenjournal: Umsaetze je Mehrwertsteuersatz (Tabelle kalu).
    /// </summary>
    public class Kalu : AbbildungBasis, IAbbildung, IDataErrorInfo
    {
        /// <summary>
        /// First of the five key columns: mandant, key_fili, kasse, key_kast and lfdnr together
        /// form the identity built in _ErmittleID. The byte-typed mandant and kasse can only hold 0
        /// to 255; the int keys start at 0 on a fresh instance.
        /// </summary>
        private byte _kalu_mandant;
        private int _kalu_key_fili;
        private byte _kalu_kasse;
        private int _kalu_key_kast;
        private int _kalu_lfdnr;
        /// <summary>
        /// From here on the columns are not part of the key; posart is an int? here, so null stays
        /// distinct from 0.
        /// </summary>
        private int? _kalu_posart;
        private string _kalu_bezeichnung;
        /// <summary>
        /// Brutto, percentage and amount are nullable decimals and are stored independently;
        /// nothing in this class derives one from the others.
        /// </summary>
        private decimal? _kalu_brutto;
        private int? _kalu_mwstkz;
        private decimal? _kalu_prozent;
        private decimal? _kalu_betrag;
        /// <summary>
        /// Non-nullable, so an instance that was never filled carries DateTime.MinValue here rather
        /// than null.
        /// </summary>
        private DateTime _kalu_anlagedatum;
        /// <summary>
        /// Created once for the type and shared by every Kalu instance, so any state it keeps is
        /// common to all records.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KaluPruefung();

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
            // Shows only the key columns. With mandant 1, fili 12, kasse 3, kast 40 and lfdnr 7
            // the result is "kalu_mandant 1, kalu_key_fili 12, kalu_kasse 3, kalu_key_kast 40,
            // kalu_lfdnr 7".
            return string.Format("kalu_mandant {0}, kalu_key_fili {1}, kalu_kasse {2}, kalu_key_kast {3}, kalu_lfdnr {4}", kalu_mandant, kalu_key_fili, kalu_kasse, kalu_key_kast, kalu_lfdnr);
        }

        #region AbbildungBasis

        protected override Dictionary<string, object> _ErmittleID()
        {
            // Passes name/value pairs for the five key columns, read through the properties at
            // call time, so changing any key property changes the identity the base class receives
            // on its next call.
            return ErzeugeID("kalu_mandant", kalu_mandant, "kalu_key_fili", kalu_key_fili, "kalu_kasse", kalu_kasse, "kalu_key_kast", kalu_key_kast, "kalu_lfdnr", kalu_lfdnr);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return kalu_mandant; } set { kalu_mandant = value; } }

        /// <summary>"kalu_mandant" (Schluessel)</summary>
        public byte kalu_mandant { get { return _kalu_mandant; } set { CheckPropertyChanged("kalu_mandant", ref _kalu_mandant, ref value); } }

        /// <summary>"kalu_key_fili" (Schluessel)</summary>
        public int kalu_key_fili { get { return _kalu_key_fili; } set { CheckPropertyChanged("kalu_key_fili", ref _kalu_key_fili, ref value); } }

        /// <summary>"kalu_kasse" (Schluessel)</summary>
        public byte kalu_kasse { get { return _kalu_kasse; } set { CheckPropertyChanged("kalu_kasse", ref _kalu_kasse, ref value); } }

        /// <summary>"kalu_key_kast" (Schluessel)</summary>
        public int kalu_key_kast { get { return _kalu_key_kast; } set { CheckPropertyChanged("kalu_key_kast", ref _kalu_key_kast, ref value); } }

        /// <summary>"kalu_lfdnr" (Schluessel)</summary>
        public int kalu_lfdnr { get { return _kalu_lfdnr; } set { CheckPropertyChanged("kalu_lfdnr", ref _kalu_lfdnr, ref value); } }

        /// <summary>"kalu_posart"</summary>
        public int? kalu_posart { get { return _kalu_posart; } set { CheckPropertyChanged("kalu_posart", ref _kalu_posart, ref value); } }

        /// <summary>"kalu_bezeichnung"</summary>
        [StringLaenge(100)]
        public string kalu_bezeichnung { get { return _kalu_bezeichnung; } set { CheckPropertyChanged("kalu_bezeichnung", ref _kalu_bezeichnung, ref value); } }

        /// <summary>"kalu_brutto"</summary>
        public decimal? kalu_brutto { get { return _kalu_brutto; } set { CheckPropertyChanged("kalu_brutto", ref _kalu_brutto, ref value); } }

        /// <summary>"kalu_mwstkz"</summary>
        public int? kalu_mwstkz { get { return _kalu_mwstkz; } set { CheckPropertyChanged("kalu_mwstkz", ref _kalu_mwstkz, ref value); } }

        /// <summary>"kalu_prozent"</summary>
        public decimal? kalu_prozent { get { return _kalu_prozent; } set { CheckPropertyChanged("kalu_prozent", ref _kalu_prozent, ref value); } }

        /// <summary>"kalu_betrag"</summary>
        public decimal? kalu_betrag { get { return _kalu_betrag; } set { CheckPropertyChanged("kalu_betrag", ref _kalu_betrag, ref value); } }

        /// <summary>"kalu_anlagedatum"</summary>
        public DateTime kalu_anlagedatum { get { return _kalu_anlagedatum; } set { CheckPropertyChanged("kalu_anlagedatum", ref _kalu_anlagedatum, ref value); } }

        #region IDataErrorInfo

        /// <summary>
        /// Object-level IDataErrorInfo message: the empty column name asks ErmittleFehlermeldung
        /// about the whole record rather than one column.
        /// </summary>
        public string Error { get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); } }

        /// <summary>
        /// Per-column message, the member WPF bindings with ValidatesOnDataErrors query for each
        /// bound property; the name is passed on unchanged, and the property names here equal the
        /// column names.
        /// </summary>
        public string this[string columnName] { get { return ErmittleFehlermeldung(columnName, _Pruefung, this); } }

        #endregion
    }
}
