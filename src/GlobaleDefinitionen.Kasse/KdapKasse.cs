/*
 * Holds one contact person of a customer as a change-tracked record: each setter stores a value
 * only when it differs from the current one and then raises PropertyChanged with the column's
 * name. Its identity is the pair kdap_key_kund and kdap_key_kdap, and KundKasse keeps these
 * records in its Ansprechpartner list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen.Kasse
{
    /// <summary>
    /// Ansprechpartner eines Kunden aus der Kasse (Parameter von dbo.Sp_ImpKassAnsprechpartner).
    /// </summary>
    public class KdapKasse : AbbildungBasis, IAbbildung
    {
        /// <summary>
        /// Together with kdap_key_kdap this forms the identity; nothing in this class checks that
        /// it matches the kund_key_kund of the KundKasse whose list holds the record.
        /// </summary>
        private int _kdap_key_kund;
        private int _kdap_key_kdap;
        private string _kdap_name;
        private string _kdap_position;
        private string _kdap_mail;
        private string _kdap_telefon;
        /// <summary>
        /// A plain flag on each record; this class does not keep it unique among a customer's
        /// contacts, so several records in one list can have it set.
        /// </summary>
        private bool _kdap_hauptansprechpartner;
        private short _kdap_editor;
        private DateTime _kdap_editdat;
        /// <summary>
        /// Nullable, so null differs from every value; clearing it back to null raises
        /// PropertyChanged like any other change.
        /// </summary>
        private short? _kdap_deleditor;
        private DateTime? _kdap_deldat;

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
        /// Shows both identity fields.
        /// </summary>
        public override string ToString()
        {
            // With kund 7 and kdap 2 this gives "kdap_key_kund 7, kdap_key_kdap 2".
            return string.Format("kdap_key_kund {0}, kdap_key_kdap {1}", kdap_key_kund, kdap_key_kdap);
        }

        #region AbbildungBasis

        /// <summary>
        /// A contact is identified by the customer key together with its own key.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            // Two name/value pairs, so ErzeugeID builds two entries with boxed int values and no
            // "ID" entry.
            return ErzeugeID("kdap_key_kund", kdap_key_kund, "kdap_key_kdap", kdap_key_kdap);
        }

        #endregion

        /// <summary>"kdap_key_kund" (Schluessel)</summary>
        public int kdap_key_kund { get { return _kdap_key_kund; } set { CheckPropertyChanged("kdap_key_kund", ref _kdap_key_kund, ref value); } }

        /// <summary>"kdap_key_kdap" (Schluessel)</summary>
        public int kdap_key_kdap { get { return _kdap_key_kdap; } set { CheckPropertyChanged("kdap_key_kdap", ref _kdap_key_kdap, ref value); } }

        /// <summary>"kdap_name"</summary>
        [StringLaenge(100)]
        public string kdap_name { get { return _kdap_name; } set { CheckPropertyChanged("kdap_name", ref _kdap_name, ref value); } }

        /// <summary>"kdap_position"</summary>
        [StringLaenge(100)]
        public string kdap_position { get { return _kdap_position; } set { CheckPropertyChanged("kdap_position", ref _kdap_position, ref value); } }

        /// <summary>"kdap_mail"</summary>
        [StringLaenge(100)]
        public string kdap_mail { get { return _kdap_mail; } set { CheckPropertyChanged("kdap_mail", ref _kdap_mail, ref value); } }

        /// <summary>"kdap_telefon"</summary>
        [StringLaenge(50)]
        public string kdap_telefon { get { return _kdap_telefon; } set { CheckPropertyChanged("kdap_telefon", ref _kdap_telefon, ref value); } }

        /// <summary>"kdap_hauptansprechpartner"</summary>
        public bool kdap_hauptansprechpartner { get { return _kdap_hauptansprechpartner; } set { CheckPropertyChanged("kdap_hauptansprechpartner", ref _kdap_hauptansprechpartner, ref value); } }

        /// <summary>"kdap_editor"</summary>
        public short kdap_editor { get { return _kdap_editor; } set { CheckPropertyChanged("kdap_editor", ref _kdap_editor, ref value); } }

        /// <summary>"kdap_editdat"</summary>
        public DateTime kdap_editdat { get { return _kdap_editdat; } set { CheckPropertyChanged("kdap_editdat", ref _kdap_editdat, ref value); } }

        /// <summary>"kdap_deleditor"</summary>
        public short? kdap_deleditor { get { return _kdap_deleditor; } set { CheckPropertyChanged("kdap_deleditor", ref _kdap_deleditor, ref value); } }

        /// <summary>"kdap_deldat"</summary>
        public DateTime? kdap_deldat { get { return _kdap_deldat; } set { CheckPropertyChanged("kdap_deldat", ref _kdap_deldat, ref value); } }
    }
}
