/*
 * Holds one row of the opti table, an option that applies to the whole mandant. Its key is the
 * triple of mandant, option number and PC name, and opti_wert is its only non-key value. Each
 * property setter passes its backing field and the new value by ref to CheckPropertyChanged from
 * AbbildungBasis. _ErmittleID hands the three key name/value pairs to ErzeugeID to form the record
 * identity. Mandant reads and writes opti_mandant, so it goes through the same setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Globale Option des Mandanten (Tabelle opti; die Optionen je Kasse stehen in Optik).
    /// </summary>
    public class Opti : AbbildungBasis, IAbbildung
    {
        private byte _opti_mandant;
        private short _opti_option;
        /// <summary>
        /// Part of the key. StringLaenge on its property limits it to 100 characters.
        /// </summary>
        private string _opti_pcname;
        /// <summary>
        /// The only non-key column. StringLaenge on its property limits it to 255 characters.
        /// </summary>
        private string _opti_wert;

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
            // Prints the three key columns but not opti_wert, so rows that differ only in value
            // look alike here.
            return string.Format("opti_mandant {0}, opti_option {1}, opti_pcname {2}", opti_mandant, opti_option, opti_pcname);
        }

        #region AbbildungBasis

        protected override Dictionary<string, object> _ErmittleID()
        {
            // Arguments alternate between name and value. Two rows that differ only in opti_wert
            // pass identical pairs and so get the same identity.
            return ErzeugeID("opti_mandant", opti_mandant, "opti_option", opti_option, "opti_pcname", opti_pcname);
        }

        #endregion

        /// <summary>Der Mandant.</summary>
        public byte Mandant { get { return opti_mandant; } set { opti_mandant = value; } }

        /// <summary>"opti_mandant" (Schluessel)</summary>
        public byte opti_mandant { get { return _opti_mandant; } set { CheckPropertyChanged("opti_mandant", ref _opti_mandant, ref value); } }

        /// <summary>"opti_option" (Schluessel)</summary>
        public short opti_option { get { return _opti_option; } set { CheckPropertyChanged("opti_option", ref _opti_option, ref value); } }

        /// <summary>"opti_pcname" (Schluessel)</summary>
        [StringLaenge(100)]
        public string opti_pcname { get { return _opti_pcname; } set { CheckPropertyChanged("opti_pcname", ref _opti_pcname, ref value); } }

        /// <summary>"opti_wert"</summary>
        [StringLaenge(255)]
        public string opti_wert { get { return _opti_wert; } set { CheckPropertyChanged("opti_wert", ref _opti_wert, ref value); } }
    }
}
