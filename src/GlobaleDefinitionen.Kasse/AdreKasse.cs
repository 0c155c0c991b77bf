/*
 * Holds one customer address as a record whose setters all go through the base
 * CheckPropertyChanged, so a field is written and PropertyChanged raised only when the new value
 * differs from the stored one. The identity that _ErmittleID hands to the base class is the pair
 * adre_key_adre and adre_ansart. Kennzeichen, Schluessel and Bezeichnung are overridden to return
 * an empty string and are kept out of data-contract serialization. KundKasse keeps instances of
 * this type in its Adressen list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen.Kasse
{
    /// <summary>
    /// Adresse eines Kunden aus der Kasse (Parameter von dbo.Sp_ImpKassAdresse).
    /// </summary>
    public class AdreKasse : AbbildungBasis, IAbbildung
    {
        /// <summary>
        /// First half of the identity built in _ErmittleID; a new instance holds 0 here, so an
        /// unset key still yields a dictionary entry with the value 0 rather than no entry.
        /// </summary>
        private int _adre_key_adre;
        /// <summary>
        /// Second half of the identity, and nullable: when it is null, ErzeugeID still stores the
        /// name with a null value, e.g. key 42 and no ansart give {adre_key_adre: 42, adre_ansart:
        /// null}; setting null again raises no event because two null short? values compare equal.
        /// </summary>
        private short? _adre_ansart;
        /// <summary>
        /// Every string field starts as null, and the comparison uses
        /// EqualityComparer&lt;string&gt;.Default, so changing null to an empty string counts as a
        /// change and raises PropertyChanged, while assigning an equal string from another instance
        /// does not.
        /// </summary>
        private string _adre_land;
        private string _adre_anrede;
        /// <summary>
        /// StringLaenge on the property declares a length, but the setter itself stores a string of
        /// any length, since CheckPropertyChanged only compares and assigns.
        /// </summary>
        private string _adre_name1;
        private string _adre_name2;
        private string _adre_strasse;
        private string _adre_plz;
        private string _adre_ort;
        private string _adre_plzpofa;
        private string _adre_pofa;
        private string _adre_telefon;
        private string _adre_telefax;
        private string _adre_internet;
        private string _adre_email;
        private short _adre_editor;
        /// <summary>
        /// DateTime equality compares ticks only, so assigning the same instant with a different
        /// DateTimeKind raises no event and the stored value keeps its earlier Kind.
        /// </summary>
        private DateTime _adre_editdat;
        /// <summary>
        /// A byte, so only 0 to 255 fit; a wider number has to be narrowed by the caller before it
        /// can be assigned.
        /// </summary>
        private byte _adre_typ;
        private short _adre_anre;
        private string _adre_titel;
        private string _adre_infix;
        private string _adre_pofa_ort;
        private string _adre_hausnummer;
        private string _adre_mobiltel;
        private string _adre_initials;
        private string _adre_firma;
        private string _adre_firma2;
        private string _adre_kategorie;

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
        /// Builds a short text from the two identity fields plus adre_name1.
        /// </summary>
        public override string ToString()
        {
            // string.Format writes null arguments as empty text, so key 42, no ansart and name1
            // "X" give "adre_key_adre 42, adre_ansart , adre_name1 X".
            return string.Format("adre_key_adre {0}, adre_ansart {1}, adre_name1 {2}", adre_key_adre, adre_ansart, adre_name1);
        }

        #region AbbildungBasis

        /// <summary>
        /// Supplies the identity to the base class by passing four arguments, an even count, to
        /// ErzeugeID, which turns them into two entries and adds no "ID" entry.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            // The order matters: ErzeugeID reads its arguments as name, value, name, value, so
            // swapping a name and its value would key the dictionary by the value's text.
            return ErzeugeID("adre_key_adre", adre_key_adre, "adre_ansart", adre_ansart);
        }

        #endregion

        /// <summary>"adre_key_adre" (Schluessel)</summary>
        public int adre_key_adre { get { return _adre_key_adre; } set { CheckPropertyChanged("adre_key_adre", ref _adre_key_adre, ref value); } }

        /// <summary>"adre_ansart" (Schluessel)</summary>
        public short? adre_ansart { get { return _adre_ansart; } set { CheckPropertyChanged("adre_ansart", ref _adre_ansart, ref value); } }

        /// <summary>"adre_land"</summary>
        [StringLaenge(50)]
        public string adre_land { get { return _adre_land; } set { CheckPropertyChanged("adre_land", ref _adre_land, ref value); } }

        /// <summary>"adre_anrede"</summary>
        [StringLaenge(50)]
        public string adre_anrede { get { return _adre_anrede; } set { CheckPropertyChanged("adre_anrede", ref _adre_anrede, ref value); } }

        /// <summary>"adre_name1"</summary>
        [StringLaenge(100)]
        public string adre_name1 { get { return _adre_name1; } set { CheckPropertyChanged("adre_name1", ref _adre_name1, ref value); } }

        /// <summary>"adre_name2"</summary>
        [StringLaenge(100)]
        public string adre_name2 { get { return _adre_name2; } set { CheckPropertyChanged("adre_name2", ref _adre_name2, ref value); } }

        /// <summary>"adre_strasse"</summary>
        [StringLaenge(100)]
        public string adre_strasse { get { return _adre_strasse; } set { CheckPropertyChanged("adre_strasse", ref _adre_strasse, ref value); } }

        /// <summary>"adre_plz"</summary>
        [StringLaenge(50)]
        public string adre_plz { get { return _adre_plz; } set { CheckPropertyChanged("adre_plz", ref _adre_plz, ref value); } }

        /// <summary>"adre_ort"</summary>
        [StringLaenge(100)]
        public string adre_ort { get { return _adre_ort; } set { CheckPropertyChanged("adre_ort", ref _adre_ort, ref value); } }

        /// <summary>"adre_plzpofa"</summary>
        [StringLaenge(50)]
        public string adre_plzpofa { get { return _adre_plzpofa; } set { CheckPropertyChanged("adre_plzpofa", ref _adre_plzpofa, ref value); } }

        /// <summary>"adre_pofa"</summary>
        [StringLaenge(50)]
        public string adre_pofa { get { return _adre_pofa; } set { CheckPropertyChanged("adre_pofa", ref _adre_pofa, ref value); } }

        /// <summary>"adre_telefon"</summary>
        [StringLaenge(50)]
        public string adre_telefon { get { return _adre_telefon; } set { CheckPropertyChanged("adre_telefon", ref _adre_telefon, ref value); } }

        /// <summary>"adre_telefax"</summary>
        [StringLaenge(50)]
        public string adre_telefax { get { return _adre_telefax; } set { CheckPropertyChanged("adre_telefax", ref _adre_telefax, ref value); } }

        /// <summary>"adre_internet"</summary>
        [StringLaenge(100)]
        public string adre_internet { get { return _adre_internet; } set { CheckPropertyChanged("adre_internet", ref _adre_internet, ref value); } }

        /// <summary>"adre_email"</summary>
        [StringLaenge(100)]
        public string adre_email { get { return _adre_email; } set { CheckPropertyChanged("adre_email", ref _adre_email, ref value); } }

        /// <summary>"adre_editor"</summary>
        public short adre_editor { get { return _adre_editor; } set { CheckPropertyChanged("adre_editor", ref _adre_editor, ref value); } }

        /// <summary>"adre_editdat"</summary>
        public DateTime adre_editdat { get { return _adre_editdat; } set { CheckPropertyChanged("adre_editdat", ref _adre_editdat, ref value); } }

        /// <summary>"adre_typ"</summary>
        public byte adre_typ { get { return _adre_typ; } set { CheckPropertyChanged("adre_typ", ref _adre_typ, ref value); } }

        /// <summary>"adre_anre"</summary>
        public short adre_anre { get { return _adre_anre; } set { CheckPropertyChanged("adre_anre", ref _adre_anre, ref value); } }

        /// <summary>"adre_titel"</summary>
        [StringLaenge(50)]
        public string adre_titel { get { return _adre_titel; } set { CheckPropertyChanged("adre_titel", ref _adre_titel, ref value); } }

        /// <summary>"adre_infix"</summary>
        [StringLaenge(50)]
        public string adre_infix { get { return _adre_infix; } set { CheckPropertyChanged("adre_infix", ref _adre_infix, ref value); } }

        /// <summary>"adre_pofa_ort"</summary>
        [StringLaenge(100)]
        public string adre_pofa_ort { get { return _adre_pofa_ort; } set { CheckPropertyChanged("adre_pofa_ort", ref _adre_pofa_ort, ref value); } }

        /// <summary>"adre_hausnummer"</summary>
        [StringLaenge(50)]
        public string adre_hausnummer { get { return _adre_hausnummer; } set { CheckPropertyChanged("adre_hausnummer", ref _adre_hausnummer, ref value); } }

        /// <summary>"adre_mobiltel"</summary>
        [StringLaenge(50)]
        public string adre_mobiltel { get { return _adre_mobiltel; } set { CheckPropertyChanged("adre_mobiltel", ref _adre_mobiltel, ref value); } }

        /// <summary>"adre_initials"</summary>
        [StringLaenge(50)]
        public string adre_initials { get { return _adre_initials; } set { CheckPropertyChanged("adre_initials", ref _adre_initials, ref value); } }

        /// <summary>"adre_firma"</summary>
        [StringLaenge(100)]
        public string adre_firma { get { return _adre_firma; } set { CheckPropertyChanged("adre_firma", ref _adre_firma, ref value); } }

        /// <summary>"adre_firma2"</summary>
        [StringLaenge(100)]
        public string adre_firma2 { get { return _adre_firma2; } set { CheckPropertyChanged("adre_firma2", ref _adre_firma2, ref value); } }

        /// <summary>"adre_kategorie"</summary>
        [StringLaenge(50)]
        public string adre_kategorie { get { return _adre_kategorie; } set { CheckPropertyChanged("adre_kategorie", ref _adre_kategorie, ref value); } }
    }
}
