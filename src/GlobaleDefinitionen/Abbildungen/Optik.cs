/*
 * Holds one row of the optik table, an option for a single till. It is keyed by six columns:
 * mandant, branch key, till, option number, user id and PC name. The other columns hold a
 * description, a type, the value and an edit stamp. Setters go through CheckPropertyChanged, and
 * _ErmittleID builds the identity from the six key pairs. Validation runs through IDataErrorInfo:
 * both Error and the indexer call ErmittleFehlermeldung with the one shared OptikPruefung and this
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Option einer Kasse (Tabelle optik).
    /// </summary>
    public class Optik : AbbildungBasis, IAbbildung, IDataErrorInfo
    {
        private byte _opti_mandant;
        /// <summary>
        /// The branch key is an int here, while Kass stores its branch number fili_fili as a
        /// decimal.
        /// </summary>
        private int _opti_key_fili;
        private byte _opti_kasse;
        /// <summary>
        /// Together with _opti_mandant, _opti_key_fili, _opti_kasse, _opti_userid and _opti_pcname,
        /// this forms the six-part key.
        /// </summary>
        private short _opti_option;
        private short _opti_userid;
        private string _opti_pcname;
        private string _opti_bezeichnung;
        private string _opti_typ;
        private string _opti_wert;
        /// <summary>
        /// Editor number and, below, edit time make up the edit stamp. Neither is part of the key,
        /// and this class sets them only through their properties.
        /// </summary>
        private short _opti_editor;
        private DateTime _opti_editdat;
        /// <summary>
        /// The field is static and readonly, so one OptikPruefung instance serves every Optik. Any
        /// state it kept would be shared across all records.
        /// </summary>
        private static readonly IPruefung _Pruefung = new OptikPruefung();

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
            // Lists only the six key columns. Description, type, value and edit stamp are left
            // out.
            return string.Format("opti_mandant {0}, opti_key_fili {1}, opti_kasse {2}, opti_option {3}, opti_userid {4}, opti_pcname {5}", opti_mandant, opti_key_fili, opti_kasse, opti_option, opti_userid, opti_pcname);
        }

        #region AbbildungBasis

        protected override Dictionary<string, object> _ErmittleID()
        {
            // Passes six name/value pairs in the order the fields are declared. A record that
            // differs only in description, type, value or edit stamp gets the same identity.
            return ErzeugeID("opti_mandant", opti_mandant, "opti_key_fili", opti_key_fili, "opti_kasse", opti_kasse, "opti_option", opti_option, "opti_userid", opti_userid, "opti_pcname", opti_pcname);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return opti_mandant; } set { opti_mandant = value; } }

        /// <summary>"opti_mandant" (Schluessel)</summary>
        public byte opti_mandant { get { return _opti_mandant; } set { CheckPropertyChanged("opti_mandant", ref _opti_mandant, ref value); } }

        /// <summary>"opti_key_fili" (Schluessel)</summary>
        public int opti_key_fili { get { return _opti_key_fili; } set { CheckPropertyChanged("opti_key_fili", ref _opti_key_fili, ref value); } }

        /// <summary>"opti_kasse" (Schluessel)</summary>
        public byte opti_kasse { get { return _opti_kasse; } set { CheckPropertyChanged("opti_kasse", ref _opti_kasse, ref value); } }

        /// <summary>"opti_option" (Schluessel)</summary>
        public short opti_option { get { return _opti_option; } set { CheckPropertyChanged("opti_option", ref _opti_option, ref value); } }

        /// <summary>"opti_userid" (Schluessel)</summary>
        public short opti_userid { get { return _opti_userid; } set { CheckPropertyChanged("opti_userid", ref _opti_userid, ref value); } }

        /// <summary>"opti_pcname" (Schluessel)</summary>
        [StringLaenge(100)]
        public string opti_pcname { get { return _opti_pcname; } set { CheckPropertyChanged("opti_pcname", ref _opti_pcname, ref value); } }

        /// <summary>"opti_bezeichnung"</summary>
        [StringLaenge(100)]
        public string opti_bezeichnung { get { return _opti_bezeichnung; } set { CheckPropertyChanged("opti_bezeichnung", ref _opti_bezeichnung, ref value); } }

        /// <summary>"opti_typ"</summary>
        [StringLaenge(50)]
        public string opti_typ { get { return _opti_typ; } set { CheckPropertyChanged("opti_typ", ref _opti_typ, ref value); } }

        /// <summary>"opti_wert"</summary>
        [StringLaenge(255)]
        public string opti_wert { get { return _opti_wert; } set { CheckPropertyChanged("opti_wert", ref _opti_wert, ref value); } }

        /// <summary>"opti_editor"</summary>
        public short opti_editor { get { return _opti_editor; } set { CheckPropertyChanged("opti_editor", ref _opti_editor, ref value); } }

        /// <summary>"opti_editdat"</summary>
        public DateTime opti_editdat { get { return _opti_editdat; } set { CheckPropertyChanged("opti_editdat", ref _opti_editdat, ref value); } }

        #region IDataErrorInfo

        /// <summary>
        /// Passes string.Empty as the column name, which is the only difference from the indexer
        /// below. The same shared _Pruefung and this record go along.
        /// </summary>
        public string Error { get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); } }

        /// <summary>
        /// IDataErrorInfo callers ask here once per property name. columnName is forwarded
        /// unchanged to ErmittleFehlermeldung together with _Pruefung and this record.
        /// </summary>
        public string this[string columnName] { get { return ErmittleFehlermeldung(columnName, _Pruefung, this); } }

        #endregion
    }
}
