/*
 * Holds one row of the kabk table as a change-tracked object: each kabk_ property writes its
 * private backing field through CheckPropertyChanged, passing the property's own name as a string.
 * The object's identity comes from five key columns: mandant, key_fili, kasse, key_kast and bonnr.
 * _ErmittleID hands them to ErzeugeID, and ToString prints them, both in that order. Kennzeichen,
 * Schluessel and Bezeichnung all return an empty string, so they carry no identity. Validation
 * goes through IDataErrorInfo, where Error and the column indexer both ask ErmittleFehlermeldung
 * using the one KabkPruefung shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Kopf eines Kassenbons (Tabelle kabk).
    /// kabk_key_kund ist nullbar: die Buchung setzt fuer null 0 ein.
    /// </summary>
    public class Kabk : AbbildungBasis, IAbbildung, IDataErrorInfo
    {
        /// <summary>
        /// First of the five key fields: bonnr, key_kast, kasse, mandant and key_fili. _ErmittleID
        /// reads them each time it runs, so changing any of them later gives different arguments to
        /// ErzeugeID.
        /// </summary>
        private int _kabk_bonnr;
        private int _kabk_key_kast;
        /// <summary>
        /// kasse is a byte, so it only holds 0 to 255. The same range applies to kabk_mandant on
        /// the next line.
        /// </summary>
        private byte _kabk_kasse;
        /// <summary>
        /// The Mandant property reads and writes this field by calling the kabk_mandant property. A
        /// write through Mandant therefore passes through CheckPropertyChanged under the name
        /// kabk_mandant, not Mandant.
        /// </summary>
        private byte _kabk_mandant;
        private int _kabk_key_fili;
        private byte _kabk_bonart;
        private string _kabk_rechnr;
        /// <summary>
        /// On a new object, nullable fields such as this one start as null. Non-nullable fields
        /// start at 0, false or DateTime.MinValue, so a header never filled from data reads 0 in
        /// every key column.
        /// </summary>
        private int? _kabk_key_kund;
        private int _kabk_key_pers;
        private string _kabk_redgru;
        /// <summary>
        /// bool? has three states: null, true and false. Code reading kabk_schulungsmodus must
        /// treat null separately, not as false.
        /// </summary>
        private bool? _kabk_schulungsmodus;
        /// <summary>
        /// short, so the value lies between -32768 and 32767.
        /// </summary>
        private short _kabk_positionen;
        /// <summary>
        /// Money-like values are stored as decimal, which keeps base-10 amounts exact with no
        /// binary rounding. bonsumme and bonendsumme cannot be null, so on a new object they read
        /// 0.
        /// </summary>
        private decimal _kabk_bonsumme;
        /// <summary>
        /// Unlike the sums beside it, kabk_offen is nullable, so null and 0 are two distinct states
        /// here.
        /// </summary>
        private decimal? _kabk_offen;
        private decimal _kabk_bonendsumme;
        private string _kabk_bonrabatt;
        private byte? _kabk_zahlungspos;
        private byte _kabk_gruppiert;
        /// <summary>
        /// kabk_datum is non-nullable and reads DateTime.MinValue until it is set. kabk_editdat
        /// behaves the same way.
        /// </summary>
        private DateTime _kabk_datum;
        private byte _kabk_status;
        private decimal? _kabk_rabatt_betrag;
        /// <summary>
        /// key_fili2 and bonnr2 are nullable ints. They are not among the fields _ErmittleID passes
        /// on, so they do not affect the object's ID.
        /// </summary>
        private int? _kabk_key_fili2;
        private int? _kabk_bonnr2;
        private short? _kabk_ansart;
        private int? _kabk_bank;
        private string _kabk_wetter;
        private string _kabk_memo1;
        private string _kabk_memo2;
        private short _kabk_editor;
        private DateTime _kabk_editdat;
        private bool? _kabk_gedruckt;
        /// <summary>
        /// These two counters are short. Adding 1 to 32767 in an unchecked context wraps to -32768,
        /// while a checked context throws OverflowException.
        /// </summary>
        private short _kabk_fexp_counter;
        private short _kabk_fexp_count_storno;
        private int? _kabk_key_kdap;
        /// <summary>
        /// The storno amounts are nullable decimals, while their counterpart kabk_bonendsumme is
        /// not. Code comparing them has to handle null on the storno side only.
        /// </summary>
        private decimal? _kabk_bonendsumme_storno;
        private decimal? _kabk_rabatt_betrag_storno;
        /// <summary>
        /// static readonly, so one KabkPruefung is created for the type and used by every Kabk. Any
        /// state it keeps is shared across all objects.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KabkPruefung();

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

        /// <summary>
        /// Lists the same five key fields, in the same order that _ErmittleID passes them. For
        /// example, mandant 1, fili 12, kasse 3, kast 4711 and bonnr 88 give "kabk_mandant 1,
        /// kabk_key_fili 12, kabk_kasse 3, kabk_key_kast 4711, kabk_bonnr 88".
        /// </summary>
        public override string ToString()
        {
            return string.Format("kabk_mandant {0}, kabk_key_fili {1}, kabk_kasse {2}, kabk_key_kast {3}, kabk_bonnr {4}", kabk_mandant, kabk_key_fili, kabk_kasse, kabk_key_kast, kabk_bonnr);
        }

        #region AbbildungBasis

        /// <summary>
        /// The arguments alternate between column name and current value. With the values above,
        /// ErzeugeID receives "kabk_mandant", 1, "kabk_key_fili", 12, "kabk_kasse", 3,
        /// "kabk_key_kast", 4711, "kabk_bonnr", 88.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return ErzeugeID("kabk_mandant", kabk_mandant, "kabk_key_fili", kabk_key_fili, "kabk_kasse", kabk_kasse, "kabk_key_kast", kabk_key_kast, "kabk_bonnr", kabk_bonnr);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return kabk_mandant; } set { kabk_mandant = value; } }

        /// <summary>"kabk_bonnr" (Schluessel)</summary>
        public int kabk_bonnr { get { return _kabk_bonnr; } set { CheckPropertyChanged("kabk_bonnr", ref _kabk_bonnr, ref value); } }

        /// <summary>"kabk_key_kast" (Schluessel)</summary>
        public int kabk_key_kast { get { return _kabk_key_kast; } set { CheckPropertyChanged("kabk_key_kast", ref _kabk_key_kast, ref value); } }

        /// <summary>"kabk_kasse" (Schluessel)</summary>
        public byte kabk_kasse { get { return _kabk_kasse; } set { CheckPropertyChanged("kabk_kasse", ref _kabk_kasse, ref value); } }

        /// <summary>"kabk_mandant" (Schluessel)</summary>
        public byte kabk_mandant { get { return _kabk_mandant; } set { CheckPropertyChanged("kabk_mandant", ref _kabk_mandant, ref value); } }

        /// <summary>"kabk_key_fili" (Schluessel)</summary>
        public int kabk_key_fili { get { return _kabk_key_fili; } set { CheckPropertyChanged("kabk_key_fili", ref _kabk_key_fili, ref value); } }

        /// <summary>"kabk_bonart"</summary>
        public byte kabk_bonart { get { return _kabk_bonart; } set { CheckPropertyChanged("kabk_bonart", ref _kabk_bonart, ref value); } }

        /// <summary>"kabk_rechnr"</summary>
        [StringLaenge(50)]
        public string kabk_rechnr { get { return _kabk_rechnr; } set { CheckPropertyChanged("kabk_rechnr", ref _kabk_rechnr, ref value); } }

        /// <summary>"kabk_key_kund"</summary>
        public int? kabk_key_kund { get { return _kabk_key_kund; } set { CheckPropertyChanged("kabk_key_kund", ref _kabk_key_kund, ref value); } }

        /// <summary>"kabk_key_pers"</summary>
        public int kabk_key_pers { get { return _kabk_key_pers; } set { CheckPropertyChanged("kabk_key_pers", ref _kabk_key_pers, ref value); } }

        /// <summary>"kabk_redgru"</summary>
        [StringLaenge(50)]
        public string kabk_redgru { get { return _kabk_redgru; } set { CheckPropertyChanged("kabk_redgru", ref _kabk_redgru, ref value); } }

        /// <summary>"kabk_schulungsmodus"</summary>
        public bool? kabk_schulungsmodus { get { return _kabk_schulungsmodus; } set { CheckPropertyChanged("kabk_schulungsmodus", ref _kabk_schulungsmodus, ref value); } }

        /// <summary>"kabk_positionen"</summary>
        public short kabk_positionen { get { return _kabk_positionen; } set { CheckPropertyChanged("kabk_positionen", ref _kabk_positionen, ref value); } }

        /// <summary>"kabk_bonsumme"</summary>
        public decimal kabk_bonsumme { get { return _kabk_bonsumme; } set { CheckPropertyChanged("kabk_bonsumme", ref _kabk_bonsumme, ref value); } }

        /// <summary>"kabk_offen"</summary>
        public decimal? kabk_offen { get { return _kabk_offen; } set { CheckPropertyChanged("kabk_offen", ref _kabk_offen, ref value); } }

        /// <summary>"kabk_bonendsumme"</summary>
        public decimal kabk_bonendsumme { get { return _kabk_bonendsumme; } set { CheckPropertyChanged("kabk_bonendsumme", ref _kabk_bonendsumme, ref value); } }

        /// <summary>"kabk_bonrabatt"</summary>
        [StringLaenge(50)]
        public string kabk_bonrabatt { get { return _kabk_bonrabatt; } set { CheckPropertyChanged("kabk_bonrabatt", ref _kabk_bonrabatt, ref value); } }

        /// <summary>"kabk_zahlungspos"</summary>
        public byte? kabk_zahlungspos { get { return _kabk_zahlungspos; } set { CheckPropertyChanged("kabk_zahlungspos", ref _kabk_zahlungspos, ref value); } }

        /// <summary>"kabk_gruppiert"</summary>
        public byte kabk_gruppiert { get { return _kabk_gruppiert; } set { CheckPropertyChanged("kabk_gruppiert", ref _kabk_gruppiert, ref value); } }

        /// <summary>"kabk_datum"</summary>
        public DateTime kabk_datum { get { return _kabk_datum; } set { CheckPropertyChanged("kabk_datum", ref _kabk_datum, ref value); } }

        /// <summary>"kabk_status"</summary>
        public byte kabk_status { get { return _kabk_status; } set { CheckPropertyChanged("kabk_status", ref _kabk_status, ref value); } }

        /// <summary>"kabk_rabatt_betrag"</summary>
        public decimal? kabk_rabatt_betrag { get { return _kabk_rabatt_betrag; } set { CheckPropertyChanged("kabk_rabatt_betrag", ref _kabk_rabatt_betrag, ref value); } }

        /// <summary>"kabk_key_fili2"</summary>
        public int? kabk_key_fili2 { get { return _kabk_key_fili2; } set { CheckPropertyChanged("kabk_key_fili2", ref _kabk_key_fili2, ref value); } }

        /// <summary>"kabk_bonnr2"</summary>
        public int? kabk_bonnr2 { get { return _kabk_bonnr2; } set { CheckPropertyChanged("kabk_bonnr2", ref _kabk_bonnr2, ref value); } }

        /// <summary>"kabk_ansart"</summary>
        public short? kabk_ansart { get { return _kabk_ansart; } set { CheckPropertyChanged("kabk_ansart", ref _kabk_ansart, ref value); } }

        /// <summary>"kabk_bank"</summary>
        public int? kabk_bank { get { return _kabk_bank; } set { CheckPropertyChanged("kabk_bank", ref _kabk_bank, ref value); } }

        /// <summary>"kabk_wetter"</summary>
        [StringLaenge(50)]
        public string kabk_wetter { get { return _kabk_wetter; } set { CheckPropertyChanged("kabk_wetter", ref _kabk_wetter, ref value); } }

        /// <summary>"kabk_memo1"</summary>
        [StringLaenge(250)]
        public string kabk_memo1 { get { return _kabk_memo1; } set { CheckPropertyChanged("kabk_memo1", ref _kabk_memo1, ref value); } }

        /// <summary>"kabk_memo2"</summary>
        [StringLaenge(250)]
        public string kabk_memo2 { get { return _kabk_memo2; } set { CheckPropertyChanged("kabk_memo2", ref _kabk_memo2, ref value); } }

        /// <summary>"kabk_editor"</summary>
        public short kabk_editor { get { return _kabk_editor; } set { CheckPropertyChanged("kabk_editor", ref _kabk_editor, ref value); } }

        /// <summary>"kabk_editdat"</summary>
        public DateTime kabk_editdat { get { return _kabk_editdat; } set { CheckPropertyChanged("kabk_editdat", ref _kabk_editdat, ref value); } }

        /// <summary>"kabk_gedruckt"</summary>
        public bool? kabk_gedruckt { get { return _kabk_gedruckt; } set { CheckPropertyChanged("kabk_gedruckt", ref _kabk_gedruckt, ref value); } }

        /// <summary>"kabk_fexp_counter"</summary>
        public short kabk_fexp_counter { get { return _kabk_fexp_counter; } set { CheckPropertyChanged("kabk_fexp_counter", ref _kabk_fexp_counter, ref value); } }

        /// <summary>"kabk_fexp_count_storno"</summary>
        public short kabk_fexp_count_storno { get { return _kabk_fexp_count_storno; } set { CheckPropertyChanged("kabk_fexp_count_storno", ref _kabk_fexp_count_storno, ref value); } }

        /// <summary>"kabk_key_kdap"</summary>
        public int? kabk_key_kdap { get { return _kabk_key_kdap; } set { CheckPropertyChanged("kabk_key_kdap", ref _kabk_key_kdap, ref value); } }

        /// <summary>"kabk_bonendsumme_storno"</summary>
        public decimal? kabk_bonendsumme_storno { get { return _kabk_bonendsumme_storno; } set { CheckPropertyChanged("kabk_bonendsumme_storno", ref _kabk_bonendsumme_storno, ref value); } }

        /// <summary>"kabk_rabatt_betrag_storno"</summary>
        public decimal? kabk_rabatt_betrag_storno { get { return _kabk_rabatt_betrag_storno; } set { CheckPropertyChanged("kabk_rabatt_betrag_storno", ref _kabk_rabatt_betrag_storno, ref value); } }

        #region IDataErrorInfo

        /// <summary>
        /// Uses the same call as the indexer, but with an empty column name in place of a property
        /// name.
        /// </summary>
        public string Error { get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); } }

        /// <summary>
        /// Forwards the column name it is asked for, together with the shared KabkPruefung and this
        /// object, to ErmittleFehlermeldung.
        /// </summary>
        public string this[string columnName] { get { return ErmittleFehlermeldung(columnName, _Pruefung, this); } }

        #endregion
    }
}
