/*
 * Holds one row of the kabp table as a change-tracked object: each kabp_ property writes its
 * private backing field through CheckPropertyChanged under the property's own name. Identity rests
 * on six key columns: mandant, key_fili, kasse, key_kast, bonnr and bonpos. _ErmittleID passes
 * them to ErzeugeID, and ToString prints them, both in that order. The first five key columns have
 * the same types as the five key columns of Kabk. Kennzeichen, Schluessel and Bezeichnung return
 * an empty string. Error and the column indexer both ask ErmittleFehlermeldung using one shared
 * KabpPruefung.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Position eines Kassenbons (Tabelle kabp).
    /// kabp_rabatt_betrag und kabp_mwst_betrag sind nullbar: die Buchung setzt fuer null 0 ein.
    /// </summary>
    public class Kabp : AbbildungBasis, IAbbildung, IDataErrorInfo
    {
        /// <summary>
        /// Sixth key part, added to the five whose shape matches Kabk's key. Two positions with
        /// equal values in all six fields pass the same arguments to ErzeugeID.
        /// </summary>
        private int _kabp_bonpos;
        private int _kabp_bonnr;
        private int _kabp_key_kast;
        private byte _kabp_kasse;
        /// <summary>
        /// kabp_mandant is a byte, so it holds 0 to 255. The Mandant property calls the
        /// kabp_mandant setter, so a write through Mandant passes through CheckPropertyChanged
        /// under the name kabp_mandant.
        /// </summary>
        private byte _kabp_mandant;
        private int _kabp_key_fili;
        /// <summary>
        /// kabp_key_pers is a non-nullable int and is not part of the key. On a new object it reads
        /// 0.
        /// </summary>
        private int _kabp_key_pers;
        private string _kabp_bezeichnung;
        /// <summary>
        /// byte? fields, such as this one, kabp_key_aaus and kabp_pos_ref, hold either null or a
        /// value from 0 to 255. Null is the state of a new object and stays distinct from 0.
        /// </summary>
        private byte? _kabp_posart;
        private string _kabp_warengrp;
        private string _kabp_anr;
        /// <summary>
        /// kabp_key_agru is a nullable int, so a position can lack this value without using 0 as a
        /// placeholder.
        /// </summary>
        private int? _kabp_key_agru;
        private byte? _kabp_key_aaus;
        private byte? _kabp_pos_ref;
        private string _kabp_groesse;
        /// <summary>
        /// The quantity and price fields mix nullable and non-nullable types. menge, vk_soll, mwst
        /// and gesamt may be null, but vk_akt cannot. Code reading these fields needs null handling
        /// only for the first group.
        /// </summary>
        private int? _kabp_menge;
        private decimal? _kabp_vk_soll;
        private decimal _kabp_vk_akt;
        private string _kabp_rabatt;
        private decimal? _kabp_mwst;
        private decimal? _kabp_gesamt;
        private string _kabp_redgru;
        private string _kabp_reklgru;
        private bool? _kabp_set;
        private string _kabp_eingabe;
        private byte _kabp_status;
        /// <summary>
        /// kabp_fehler is short? and kabp_impstatus is byte?, so each holds null or a value within
        /// its type's range (-32768 to 32767, or 0 to 255).
        /// </summary>
        private short? _kabp_fehler;
        private byte? _kabp_impstatus;
        private decimal? _kabp_rabatt_betrag;
        private decimal? _kabp_mwst_betrag;
        /// <summary>
        /// kabp_datumbis is the only nullable DateTime in this class. kabp_editdat and
        /// kabp_anlagedatum are non-nullable and read DateTime.MinValue until set.
        /// </summary>
        private DateTime? _kabp_datumbis;
        private string _kabp_memo1;
        private string _kabp_memo2;
        /// <summary>
        /// The hauswaer amounts are non-nullable decimals, so a new object holds 0 in each. A 0
        /// here therefore cannot show whether the value was ever set.
        /// </summary>
        private decimal _kabp_vkakt_hauswaer;
        private decimal _kabp_vksoll_hauswaer;
        private short _kabp_editor;
        private DateTime _kabp_editdat;
        /// <summary>
        /// The five awal fields match the five key columns key_fili, kasse, key_kast, bonnr and
        /// bonpos in name and base type (int, byte, int, int, int). Unlike the key fields, they are
        /// nullable and are not passed to ErzeugeID.
        /// </summary>
        private int? _kabp_awal_key_fili;
        private byte? _kabp_awal_kasse;
        private int? _kabp_awal_key_kast;
        private int? _kabp_awal_bonnr;
        private int? _kabp_awal_bonpos;
        /// <summary>
        /// short counters: adding 1 to 32767 wraps to -32768 when unchecked and throws
        /// OverflowException when checked. kabp_fexp_count_storno behaves the same way.
        /// </summary>
        private short _kabp_fexp_count;
        private short _kabp_fexp_count_storno;
        /// <summary>
        /// kabp_agru_prae is a string whose property carries StringLaenge(50). Its neighbour
        /// kabp_agru_prwert is a nullable decimal, so either one may be empty or null independently
        /// of the other.
        /// </summary>
        private string _kabp_agru_prae;
        private decimal? _kabp_agru_prwert;
        /// <summary>
        /// This run of non-nullable decimals, from vk_ist through vk_vksoll, starts at 0 on a new
        /// object. decimal keeps base-10 amounts exact, with no binary rounding between them.
        /// </summary>
        private decimal _kabp_vk_ist;
        private decimal _kabp_vkist_hauswaer;
        /// <summary>
        /// kabp_rundung and kabp_rundung_mwst are plain decimals. Nothing in this class computes
        /// them from the other amounts, so whoever fills the object sets them.
        /// </summary>
        private decimal _kabp_rundung;
        private decimal _kabp_rundung_mwst;
        private decimal _kabp_vkist_gesamt;
        private decimal _kabp_mwst_gesamt;
        private decimal _kabp_vk_vksoll;
        /// <summary>
        /// The bool fields direktbuchung, hat_ersatz, lagerretoure and gwv have two states and
        /// start false. kabp_set, by contrast, is bool? and can also be null.
        /// </summary>
        private bool _kabp_direktbuchung;
        /// <summary>
        /// kabp_zugabe is a non-nullable byte, so it holds 0 to 255 and starts at 0.
        /// </summary>
        private byte _kabp_zugabe;
        /// <summary>
        /// kabp_tbst_was and kabp_tbst_wo are nullable ints, so each can be null on its own,
        /// independent of the other.
        /// </summary>
        private int? _kabp_tbst_was;
        private int? _kabp_tbst_wo;
        private bool _kabp_hat_ersatz;
        private string _kabp_retourennummer;
        private bool _kabp_lagerretoure;
        private bool _kabp_gwv;
        /// <summary>
        /// kabp_mwst_typ is a non-nullable short. kabp_mwst, by contrast, is a nullable decimal, so
        /// the two can differ in whether a value is present.
        /// </summary>
        private short _kabp_mwst_typ;
        /// <summary>
        /// kabp_basispreis is a non-nullable decimal and starts at 0.
        /// </summary>
        private decimal _kabp_basispreis;
        private DateTime _kabp_anlagedatum;
        /// <summary>
        /// static readonly, so a single KabpPruefung serves every Kabp, and any state it holds is
        /// shared between them.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KabpPruefung();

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
        /// Prints the six key fields in the order _ErmittleID uses. For example, mandant 1, fili
        /// 12, kasse 3, kast 4711, bonnr 88 and bonpos 2 give "kabp_mandant 1, kabp_key_fili 12,
        /// kabp_kasse 3, kabp_key_kast 4711, kabp_bonnr 88, kabp_bonpos 2".
        /// </summary>
        public override string ToString()
        {
            return string.Format("kabp_mandant {0}, kabp_key_fili {1}, kabp_kasse {2}, kabp_key_kast {3}, kabp_bonnr {4}, kabp_bonpos {5}", kabp_mandant, kabp_key_fili, kabp_kasse, kabp_key_kast, kabp_bonnr, kabp_bonpos);
        }

        #region AbbildungBasis

        /// <summary>
        /// The arguments alternate between column name and current value, for six pairs in total.
        /// With the values above, ErzeugeID receives "kabp_mandant", 1, and so on up to
        /// "kabp_bonpos", 2. Any other fields of this class do not affect the ID.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return ErzeugeID("kabp_mandant", kabp_mandant, "kabp_key_fili", kabp_key_fili, "kabp_kasse", kabp_kasse, "kabp_key_kast", kabp_key_kast, "kabp_bonnr", kabp_bonnr, "kabp_bonpos", kabp_bonpos);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return kabp_mandant; } set { kabp_mandant = value; } }

        /// <summary>"kabp_bonpos" (Schluessel)</summary>
        public int kabp_bonpos { get { return _kabp_bonpos; } set { CheckPropertyChanged("kabp_bonpos", ref _kabp_bonpos, ref value); } }

        /// <summary>"kabp_bonnr" (Schluessel)</summary>
        public int kabp_bonnr { get { return _kabp_bonnr; } set { CheckPropertyChanged("kabp_bonnr", ref _kabp_bonnr, ref value); } }

        /// <summary>"kabp_key_kast" (Schluessel)</summary>
        public int kabp_key_kast { get { return _kabp_key_kast; } set { CheckPropertyChanged("kabp_key_kast", ref _kabp_key_kast, ref value); } }

        /// <summary>"kabp_kasse" (Schluessel)</summary>
        public byte kabp_kasse { get { return _kabp_kasse; } set { CheckPropertyChanged("kabp_kasse", ref _kabp_kasse, ref value); } }

        /// <summary>"kabp_mandant" (Schluessel)</summary>
        public byte kabp_mandant { get { return _kabp_mandant; } set { CheckPropertyChanged("kabp_mandant", ref _kabp_mandant, ref value); } }

        /// <summary>"kabp_key_fili" (Schluessel)</summary>
        public int kabp_key_fili { get { return _kabp_key_fili; } set { CheckPropertyChanged("kabp_key_fili", ref _kabp_key_fili, ref value); } }

        /// <summary>"kabp_key_pers"</summary>
        public int kabp_key_pers { get { return _kabp_key_pers; } set { CheckPropertyChanged("kabp_key_pers", ref _kabp_key_pers, ref value); } }

        /// <summary>"kabp_bezeichnung"</summary>
        [StringLaenge(100)]
        public string kabp_bezeichnung { get { return _kabp_bezeichnung; } set { CheckPropertyChanged("kabp_bezeichnung", ref _kabp_bezeichnung, ref value); } }

        /// <summary>"kabp_posart"</summary>
        public byte? kabp_posart { get { return _kabp_posart; } set { CheckPropertyChanged("kabp_posart", ref _kabp_posart, ref value); } }

        /// <summary>"kabp_warengrp"</summary>
        [StringLaenge(50)]
        public string kabp_warengrp { get { return _kabp_warengrp; } set { CheckPropertyChanged("kabp_warengrp", ref _kabp_warengrp, ref value); } }

        /// <summary>"kabp_anr"</summary>
        [StringLaenge(50)]
        public string kabp_anr { get { return _kabp_anr; } set { CheckPropertyChanged("kabp_anr", ref _kabp_anr, ref value); } }

        /// <summary>"kabp_key_agru"</summary>
        public int? kabp_key_agru { get { return _kabp_key_agru; } set { CheckPropertyChanged("kabp_key_agru", ref _kabp_key_agru, ref value); } }

        /// <summary>"kabp_key_aaus"</summary>
        public byte? kabp_key_aaus { get { return _kabp_key_aaus; } set { CheckPropertyChanged("kabp_key_aaus", ref _kabp_key_aaus, ref value); } }

        /// <summary>"kabp_pos_ref"</summary>
        public byte? kabp_pos_ref { get { return _kabp_pos_ref; } set { CheckPropertyChanged("kabp_pos_ref", ref _kabp_pos_ref, ref value); } }

        /// <summary>"kabp_groesse"</summary>
        [StringLaenge(50)]
        public string kabp_groesse { get { return _kabp_groesse; } set { CheckPropertyChanged("kabp_groesse", ref _kabp_groesse, ref value); } }

        /// <summary>"kabp_menge"</summary>
        public int? kabp_menge { get { return _kabp_menge; } set { CheckPropertyChanged("kabp_menge", ref _kabp_menge, ref value); } }

        /// <summary>"kabp_vk_soll"</summary>
        public decimal? kabp_vk_soll { get { return _kabp_vk_soll; } set { CheckPropertyChanged("kabp_vk_soll", ref _kabp_vk_soll, ref value); } }

        /// <summary>"kabp_vk_akt"</summary>
        public decimal kabp_vk_akt { get { return _kabp_vk_akt; } set { CheckPropertyChanged("kabp_vk_akt", ref _kabp_vk_akt, ref value); } }

        /// <summary>"kabp_rabatt"</summary>
        [StringLaenge(50)]
        public string kabp_rabatt { get { return _kabp_rabatt; } set { CheckPropertyChanged("kabp_rabatt", ref _kabp_rabatt, ref value); } }

        /// <summary>"kabp_mwst"</summary>
        public decimal? kabp_mwst { get { return _kabp_mwst; } set { CheckPropertyChanged("kabp_mwst", ref _kabp_mwst, ref value); } }

        /// <summary>"kabp_gesamt"</summary>
        public decimal? kabp_gesamt { get { return _kabp_gesamt; } set { CheckPropertyChanged("kabp_gesamt", ref _kabp_gesamt, ref value); } }

        /// <summary>"kabp_redgru"</summary>
        [StringLaenge(50)]
        public string kabp_redgru { get { return _kabp_redgru; } set { CheckPropertyChanged("kabp_redgru", ref _kabp_redgru, ref value); } }

        /// <summary>"kabp_reklgru"</summary>
        [StringLaenge(50)]
        public string kabp_reklgru { get { return _kabp_reklgru; } set { CheckPropertyChanged("kabp_reklgru", ref _kabp_reklgru, ref value); } }

        /// <summary>"kabp_set"</summary>
        public bool? kabp_set { get { return _kabp_set; } set { CheckPropertyChanged("kabp_set", ref _kabp_set, ref value); } }

        /// <summary>"kabp_eingabe"</summary>
        [StringLaenge(50)]
        public string kabp_eingabe { get { return _kabp_eingabe; } set { CheckPropertyChanged("kabp_eingabe", ref _kabp_eingabe, ref value); } }

        /// <summary>"kabp_status"</summary>
        public byte kabp_status { get { return _kabp_status; } set { CheckPropertyChanged("kabp_status", ref _kabp_status, ref value); } }

        /// <summary>"kabp_fehler"</summary>
        public short? kabp_fehler { get { return _kabp_fehler; } set { CheckPropertyChanged("kabp_fehler", ref _kabp_fehler, ref value); } }

        /// <summary>"kabp_impstatus"</summary>
        public byte? kabp_impstatus { get { return _kabp_impstatus; } set { CheckPropertyChanged("kabp_impstatus", ref _kabp_impstatus, ref value); } }

        /// <summary>"kabp_rabatt_betrag"</summary>
        public decimal? kabp_rabatt_betrag { get { return _kabp_rabatt_betrag; } set { CheckPropertyChanged("kabp_rabatt_betrag", ref _kabp_rabatt_betrag, ref value); } }

        /// <summary>"kabp_mwst_betrag"</summary>
        public decimal? kabp_mwst_betrag { get { return _kabp_mwst_betrag; } set { CheckPropertyChanged("kabp_mwst_betrag", ref _kabp_mwst_betrag, ref value); } }

        /// <summary>"kabp_datumbis"</summary>
        public DateTime? kabp_datumbis { get { return _kabp_datumbis; } set { CheckPropertyChanged("kabp_datumbis", ref _kabp_datumbis, ref value); } }

        /// <summary>"kabp_memo1"</summary>
        [StringLaenge(250)]
        public string kabp_memo1 { get { return _kabp_memo1; } set { CheckPropertyChanged("kabp_memo1", ref _kabp_memo1, ref value); } }

        /// <summary>"kabp_memo2"</summary>
        [StringLaenge(250)]
        public string kabp_memo2 { get { return _kabp_memo2; } set { CheckPropertyChanged("kabp_memo2", ref _kabp_memo2, ref value); } }

        /// <summary>"kabp_Vkakt_Hauswaer"</summary>
        public decimal kabp_vkakt_hauswaer { get { return _kabp_vkakt_hauswaer; } set { CheckPropertyChanged("kabp_vkakt_hauswaer", ref _kabp_vkakt_hauswaer, ref value); } }

        /// <summary>"kabp_vksoll_hauswaer"</summary>
        public decimal kabp_vksoll_hauswaer { get { return _kabp_vksoll_hauswaer; } set { CheckPropertyChanged("kabp_vksoll_hauswaer", ref _kabp_vksoll_hauswaer, ref value); } }

        /// <summary>"kabp_editor"</summary>
        public short kabp_editor { get { return _kabp_editor; } set { CheckPropertyChanged("kabp_editor", ref _kabp_editor, ref value); } }

        /// <summary>"kabp_editdat"</summary>
        public DateTime kabp_editdat { get { return _kabp_editdat; } set { CheckPropertyChanged("kabp_editdat", ref _kabp_editdat, ref value); } }

        /// <summary>"kabp_awal_key_fili"</summary>
        public int? kabp_awal_key_fili { get { return _kabp_awal_key_fili; } set { CheckPropertyChanged("kabp_awal_key_fili", ref _kabp_awal_key_fili, ref value); } }

        /// <summary>"kabp_awal_Kasse"</summary>
        public byte? kabp_awal_kasse { get { return _kabp_awal_kasse; } set { CheckPropertyChanged("kabp_awal_kasse", ref _kabp_awal_kasse, ref value); } }

        /// <summary>"kabp_awal_key_Kast"</summary>
        public int? kabp_awal_key_kast { get { return _kabp_awal_key_kast; } set { CheckPropertyChanged("kabp_awal_key_kast", ref _kabp_awal_key_kast, ref value); } }

        /// <summary>"kabp_awal_Bonnr"</summary>
        public int? kabp_awal_bonnr { get { return _kabp_awal_bonnr; } set { CheckPropertyChanged("kabp_awal_bonnr", ref _kabp_awal_bonnr, ref value); } }

        /// <summary>"kabp_awal_Bonpos"</summary>
        public int? kabp_awal_bonpos { get { return _kabp_awal_bonpos; } set { CheckPropertyChanged("kabp_awal_bonpos", ref _kabp_awal_bonpos, ref value); } }

        /// <summary>"kabp_fexp_count"</summary>
        public short kabp_fexp_count { get { return _kabp_fexp_count; } set { CheckPropertyChanged("kabp_fexp_count", ref _kabp_fexp_count, ref value); } }

        /// <summary>"kabp_fexp_count_storno"</summary>
        public short kabp_fexp_count_storno { get { return _kabp_fexp_count_storno; } set { CheckPropertyChanged("kabp_fexp_count_storno", ref _kabp_fexp_count_storno, ref value); } }

        /// <summary>"kabp_agru_prae"</summary>
        [StringLaenge(50)]
        public string kabp_agru_prae { get { return _kabp_agru_prae; } set { CheckPropertyChanged("kabp_agru_prae", ref _kabp_agru_prae, ref value); } }

        /// <summary>"kabp_agru_prwert"</summary>
        public decimal? kabp_agru_prwert { get { return _kabp_agru_prwert; } set { CheckPropertyChanged("kabp_agru_prwert", ref _kabp_agru_prwert, ref value); } }

        /// <summary>"kabp_vk_ist"</summary>
        public decimal kabp_vk_ist { get { return _kabp_vk_ist; } set { CheckPropertyChanged("kabp_vk_ist", ref _kabp_vk_ist, ref value); } }

        /// <summary>"kabp_vkist_hauswaer"</summary>
        public decimal kabp_vkist_hauswaer { get { return _kabp_vkist_hauswaer; } set { CheckPropertyChanged("kabp_vkist_hauswaer", ref _kabp_vkist_hauswaer, ref value); } }

        /// <summary>"kabp_rundung"</summary>
        public decimal kabp_rundung { get { return _kabp_rundung; } set { CheckPropertyChanged("kabp_rundung", ref _kabp_rundung, ref value); } }

        /// <summary>"kabp_rundung_mwst"</summary>
        public decimal kabp_rundung_mwst { get { return _kabp_rundung_mwst; } set { CheckPropertyChanged("kabp_rundung_mwst", ref _kabp_rundung_mwst, ref value); } }

        /// <summary>"kabp_vkist_gesamt"</summary>
        public decimal kabp_vkist_gesamt { get { return _kabp_vkist_gesamt; } set { CheckPropertyChanged("kabp_vkist_gesamt", ref _kabp_vkist_gesamt, ref value); } }

        /// <summary>"kabp_mwst_gesamt"</summary>
        public decimal kabp_mwst_gesamt { get { return _kabp_mwst_gesamt; } set { CheckPropertyChanged("kabp_mwst_gesamt", ref _kabp_mwst_gesamt, ref value); } }

        /// <summary>"kabp_vk_vksoll"</summary>
        public decimal kabp_vk_vksoll { get { return _kabp_vk_vksoll; } set { CheckPropertyChanged("kabp_vk_vksoll", ref _kabp_vk_vksoll, ref value); } }

        /// <summary>"kabp_direktbuchung"</summary>
        public bool kabp_direktbuchung { get { return _kabp_direktbuchung; } set { CheckPropertyChanged("kabp_direktbuchung", ref _kabp_direktbuchung, ref value); } }

        /// <summary>"kabp_zugabe"</summary>
        public byte kabp_zugabe { get { return _kabp_zugabe; } set { CheckPropertyChanged("kabp_zugabe", ref _kabp_zugabe, ref value); } }

        /// <summary>"kabp_tbst_was"</summary>
        public int? kabp_tbst_was { get { return _kabp_tbst_was; } set { CheckPropertyChanged("kabp_tbst_was", ref _kabp_tbst_was, ref value); } }

        /// <summary>"kabp_tbst_wo"</summary>
        public int? kabp_tbst_wo { get { return _kabp_tbst_wo; } set { CheckPropertyChanged("kabp_tbst_wo", ref _kabp_tbst_wo, ref value); } }

        /// <summary>"kabp_hat_ersatz"</summary>
        public bool kabp_hat_ersatz { get { return _kabp_hat_ersatz; } set { CheckPropertyChanged("kabp_hat_ersatz", ref _kabp_hat_ersatz, ref value); } }

        /// <summary>"kabp_retourennummer"</summary>
        [StringLaenge(50)]
        public string kabp_retourennummer { get { return _kabp_retourennummer; } set { CheckPropertyChanged("kabp_retourennummer", ref _kabp_retourennummer, ref value); } }

        /// <summary>"kabp_lagerretoure"</summary>
        public bool kabp_lagerretoure { get { return _kabp_lagerretoure; } set { CheckPropertyChanged("kabp_lagerretoure", ref _kabp_lagerretoure, ref value); } }

        /// <summary>"kabp_gwv"</summary>
        public bool kabp_gwv { get { return _kabp_gwv; } set { CheckPropertyChanged("kabp_gwv", ref _kabp_gwv, ref value); } }

        /// <summary>"kabp_mwst_typ"</summary>
        public short kabp_mwst_typ { get { return _kabp_mwst_typ; } set { CheckPropertyChanged("kabp_mwst_typ", ref _kabp_mwst_typ, ref value); } }

        /// <summary>"kabp_basispreis"</summary>
        public decimal kabp_basispreis { get { return _kabp_basispreis; } set { CheckPropertyChanged("kabp_basispreis", ref _kabp_basispreis, ref value); } }

        /// <summary>"kabp_anlagedatum"</summary>
        public DateTime kabp_anlagedatum { get { return _kabp_anlagedatum; } set { CheckPropertyChanged("kabp_anlagedatum", ref _kabp_anlagedatum, ref value); } }

        #region IDataErrorInfo

        /// <summary>
        /// Same call as the indexer, but with an empty column name in place of a property name.
        /// </summary>
        public string Error { get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); } }

        /// <summary>
        /// Passes the requested column name, the shared KabpPruefung and this object to
        /// ErmittleFehlermeldung, and returns its result unchanged.
        /// </summary>
        public string this[string columnName] { get { return ErmittleFehlermeldung(columnName, _Pruefung, this); } }

        #endregion
    }
}
