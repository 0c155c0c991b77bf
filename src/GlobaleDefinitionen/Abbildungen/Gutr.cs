/*
 * Maps one row of the discount voucher rule table, plus two values that are not columns of it: a
 * voucher type description and a RabattProzent value. Every column property reads its backing
 * field and writes through the base class's CheckPropertyChanged under its column name, and
 * Mandant is a second entry point onto gutr_mandant. The row's identity is the pair of mandant and
 * rule key. Validation runs through IDataErrorInfo, whose two members hand one shared GutrPruefung
 * instance and this object to the base's ErmittleFehlermeldung, either for the whole object or for
 * one named column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using GlobaleDefinitionen.Utilities;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Regel fuer Rabattgutscheine (Tabelle gutr).
    /// GutscheinArtBezeichnung kommt aus guta (guta_Bez), RabattArt aus gutr_rabatt_in_prozent.
    /// </summary>
    public class Gutr : AbbildungBasis, IAbbildung, IDataErrorInfo
    {
        /// <summary>
        /// Fields declared without ? start at their defaults until a setter runs: zero for numbers,
        /// false for bools and DateTime.MinValue for dates. Only the fields marked with ? can be
        /// empty.
        /// </summary>
        private byte _gutr_mandant;
        private int _gutr_key_gutr;
        private string _gutr_bezeichnung;
        /// <summary>
        /// gutr_ausgabe_von, gutr_ausgabe_bis and gutr_einloesen_ab are non-nullable, so a rule
        /// always carries all three dates, even if only as DateTime.MinValue. This class does not
        /// check their order.
        /// </summary>
        private DateTime _gutr_ausgabe_von;
        private DateTime _gutr_ausgabe_bis;
        private DateTime _gutr_einloesen_ab;
        /// <summary>
        /// A short, so the value spans -32768 to 32767, and this class defines no unit for it.
        /// </summary>
        private short _gutr_laufzeit;
        private string _gutr_praefix;
        private int _gutr_key_guta;
        /// <summary>
        /// The head and foot receipt texts are plain strings that stay null until they are set.
        /// </summary>
        private string _gutr_bontext_kopf;
        private string _gutr_bontext_fuss;
        private bool _gutr_rabatt_in_prozent;
        /// <summary>
        /// The first threshold and reduction are plain decimals, so they always have a value (0
        /// when unset). Tiers 2 to 4 below are nullable and can each be missing independently, for
        /// example when only schwellwert2 is set and reduzierung2 stays null.
        /// </summary>
        private decimal _gutr_schwellwert1;
        private decimal _gutr_reduzierung1;
        private decimal? _gutr_schwellwert2;
        private decimal? _gutr_reduzierung2;
        private decimal? _gutr_schwellwert3;
        private decimal? _gutr_reduzierung3;
        private decimal? _gutr_schwellwert4;
        private decimal? _gutr_reduzierung4;
        /// <summary>
        /// gutr_filialen and gutr_filialkeys are plain strings, and this class neither splits nor
        /// parses them.
        /// </summary>
        private string _gutr_filialen;
        private string _gutr_filialkeys;
        /// <summary>
        /// The edit pair is non-nullable and always holds a value, while the deletion pair below is
        /// nullable, so a rule with no deletion data keeps both deletion fields null.
        /// </summary>
        private short _gutr_editor;
        private DateTime _gutr_editdat;
        private short? _gutr_deleditor;
        private DateTime? _gutr_deldat;
        private DateTime _gutr_anlagedatum;
        /// <summary>
        /// GutscheinArtBezeichnung and _RabattArt are not gutr columns and are not part of the
        /// identity built in _ErmittleID.
        /// </summary>
        private string _GutscheinArtBezeichnung;
        /// <summary>
        /// Stored separately from _gutr_rabatt_in_prozent, and no setter in this class copies one
        /// into the other. Both must therefore be set to keep them in step.
        /// </summary>
        private RabattProzent _RabattArt;
        /// <summary>
        /// Because it is static and readonly, one GutrPruefung instance is created with the type
        /// and shared by every Gutr object for all validation calls.
        /// </summary>
        private static readonly IPruefung _Pruefung = new GutrPruefung();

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
        /// Shows only the two identity values; for example, mandant 1 with key 42 gives
        /// "gutr_mandant 1, gutr_key_gutr 42".
        /// </summary>
        public override string ToString()
        {
            return string.Format("gutr_mandant {0}, gutr_key_gutr {1}", gutr_mandant, gutr_key_gutr);
        }

        #region AbbildungBasis

        /// <summary>
        /// Passes gutr_mandant and gutr_key_gutr, in that order, as name and value pairs to the
        /// base's ErzeugeID, which makes the identity composite. Reassigning either value changes
        /// the identity, and that includes assignment through Mandant, which goes through the
        /// gutr_mandant setter and so uses the name "gutr_mandant".
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return ErzeugeID("gutr_mandant", gutr_mandant, "gutr_key_gutr", gutr_key_gutr);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return gutr_mandant; } set { gutr_mandant = value; } }

        /// <summary>"gutr_mandant" (Schluessel)</summary>
        public byte gutr_mandant { get { return _gutr_mandant; } set { CheckPropertyChanged("gutr_mandant", ref _gutr_mandant, ref value); } }

        /// <summary>"gutr_key_gutr" (Schluessel)</summary>
        public int gutr_key_gutr { get { return _gutr_key_gutr; } set { CheckPropertyChanged("gutr_key_gutr", ref _gutr_key_gutr, ref value); } }

        /// <summary>"gutr_bezeichnung"</summary>
        [StringLaenge(100)]
        public string gutr_bezeichnung { get { return _gutr_bezeichnung; } set { CheckPropertyChanged("gutr_bezeichnung", ref _gutr_bezeichnung, ref value); } }

        /// <summary>"gutr_ausgabe_von"</summary>
        public DateTime gutr_ausgabe_von { get { return _gutr_ausgabe_von; } set { CheckPropertyChanged("gutr_ausgabe_von", ref _gutr_ausgabe_von, ref value); } }

        /// <summary>"gutr_ausgabe_bis"</summary>
        public DateTime gutr_ausgabe_bis { get { return _gutr_ausgabe_bis; } set { CheckPropertyChanged("gutr_ausgabe_bis", ref _gutr_ausgabe_bis, ref value); } }

        /// <summary>"gutr_einloesen_ab"</summary>
        public DateTime gutr_einloesen_ab { get { return _gutr_einloesen_ab; } set { CheckPropertyChanged("gutr_einloesen_ab", ref _gutr_einloesen_ab, ref value); } }

        /// <summary>"gutr_laufzeit"</summary>
        public short gutr_laufzeit { get { return _gutr_laufzeit; } set { CheckPropertyChanged("gutr_laufzeit", ref _gutr_laufzeit, ref value); } }

        /// <summary>"gutr_praefix"</summary>
        [StringLaenge(50)]
        public string gutr_praefix { get { return _gutr_praefix; } set { CheckPropertyChanged("gutr_praefix", ref _gutr_praefix, ref value); } }

        /// <summary>"gutr_key_guta"</summary>
        public int gutr_key_guta { get { return _gutr_key_guta; } set { CheckPropertyChanged("gutr_key_guta", ref _gutr_key_guta, ref value); } }

        /// <summary>"gutr_bontext_kopf"</summary>
        [StringLaenge(250)]
        public string gutr_bontext_kopf { get { return _gutr_bontext_kopf; } set { CheckPropertyChanged("gutr_bontext_kopf", ref _gutr_bontext_kopf, ref value); } }

        /// <summary>"gutr_bontext_fuss"</summary>
        [StringLaenge(250)]
        public string gutr_bontext_fuss { get { return _gutr_bontext_fuss; } set { CheckPropertyChanged("gutr_bontext_fuss", ref _gutr_bontext_fuss, ref value); } }

        /// <summary>"gutr_rabatt_in_prozent"</summary>
        public bool gutr_rabatt_in_prozent { get { return _gutr_rabatt_in_prozent; } set { CheckPropertyChanged("gutr_rabatt_in_prozent", ref _gutr_rabatt_in_prozent, ref value); } }

        /// <summary>"gutr_schwellwert1"</summary>
        public decimal gutr_schwellwert1 { get { return _gutr_schwellwert1; } set { CheckPropertyChanged("gutr_schwellwert1", ref _gutr_schwellwert1, ref value); } }

        /// <summary>"gutr_reduzierung1"</summary>
        public decimal gutr_reduzierung1 { get { return _gutr_reduzierung1; } set { CheckPropertyChanged("gutr_reduzierung1", ref _gutr_reduzierung1, ref value); } }

        /// <summary>"gutr_schwellwert2"</summary>
        public decimal? gutr_schwellwert2 { get { return _gutr_schwellwert2; } set { CheckPropertyChanged("gutr_schwellwert2", ref _gutr_schwellwert2, ref value); } }

        /// <summary>"gutr_reduzierung2"</summary>
        public decimal? gutr_reduzierung2 { get { return _gutr_reduzierung2; } set { CheckPropertyChanged("gutr_reduzierung2", ref _gutr_reduzierung2, ref value); } }

        /// <summary>"gutr_schwellwert3"</summary>
        public decimal? gutr_schwellwert3 { get { return _gutr_schwellwert3; } set { CheckPropertyChanged("gutr_schwellwert3", ref _gutr_schwellwert3, ref value); } }

        /// <summary>"gutr_reduzierung3"</summary>
        public decimal? gutr_reduzierung3 { get { return _gutr_reduzierung3; } set { CheckPropertyChanged("gutr_reduzierung3", ref _gutr_reduzierung3, ref value); } }

        /// <summary>"gutr_schwellwert4"</summary>
        public decimal? gutr_schwellwert4 { get { return _gutr_schwellwert4; } set { CheckPropertyChanged("gutr_schwellwert4", ref _gutr_schwellwert4, ref value); } }

        /// <summary>"gutr_reduzierung4"</summary>
        public decimal? gutr_reduzierung4 { get { return _gutr_reduzierung4; } set { CheckPropertyChanged("gutr_reduzierung4", ref _gutr_reduzierung4, ref value); } }

        /// <summary>"gutr_filialen"</summary>
        [StringLaenge(1000)]
        public string gutr_filialen { get { return _gutr_filialen; } set { CheckPropertyChanged("gutr_filialen", ref _gutr_filialen, ref value); } }

        /// <summary>"gutr_filialkeys"</summary>
        [StringLaenge(1000)]
        public string gutr_filialkeys { get { return _gutr_filialkeys; } set { CheckPropertyChanged("gutr_filialkeys", ref _gutr_filialkeys, ref value); } }

        /// <summary>"gutr_editor"</summary>
        public short gutr_editor { get { return _gutr_editor; } set { CheckPropertyChanged("gutr_editor", ref _gutr_editor, ref value); } }

        /// <summary>"gutr_editdat"</summary>
        public DateTime gutr_editdat { get { return _gutr_editdat; } set { CheckPropertyChanged("gutr_editdat", ref _gutr_editdat, ref value); } }

        /// <summary>"gutr_deleditor"</summary>
        public short? gutr_deleditor { get { return _gutr_deleditor; } set { CheckPropertyChanged("gutr_deleditor", ref _gutr_deleditor, ref value); } }

        /// <summary>"gutr_deldat"</summary>
        public DateTime? gutr_deldat { get { return _gutr_deldat; } set { CheckPropertyChanged("gutr_deldat", ref _gutr_deldat, ref value); } }

        /// <summary>"gutr_anlagedatum"</summary>
        public DateTime gutr_anlagedatum { get { return _gutr_anlagedatum; } set { CheckPropertyChanged("gutr_anlagedatum", ref _gutr_anlagedatum, ref value); } }

        /// <summary>"guta_Bez"</summary>
        [StringLaenge(100)]
        public string GutscheinArtBezeichnung { get { return _GutscheinArtBezeichnung; } set { CheckPropertyChanged("GutscheinArtBezeichnung", ref _GutscheinArtBezeichnung, ref value); } }

        /// <summary>"gutr_rabatt_in_prozent"</summary>
        public RabattProzent RabattArt { get { return _RabattArt; } set { CheckPropertyChanged("RabattArt", ref _RabattArt, ref value); } }

        #region IDataErrorInfo

        /// <summary>
        /// Gives the object-level error text by passing string.Empty in place of a column name,
        /// together with the shared _Pruefung and this object. That empty column name is the only
        /// thing that distinguishes this call from the indexer below.
        /// </summary>
        public string Error { get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); } }

        /// <summary>
        /// Gives the error text for one property, as IDataErrorInfo consumers such as WPF bindings
        /// request it. columnName, for example "gutr_schwellwert2", is passed on unchanged along
        /// with _Pruefung and this object.
        /// </summary>
        public string this[string columnName] { get { return ErmittleFehlermeldung(columnName, _Pruefung, this); } }

        #endregion
    }
}
