/*
 * Maps the two columns of a branch row that the export reads, and uses fili_key_fili alone as its
 * identity. Each property writes through the base class's CheckPropertyChanged under its column
 * name. The inherited identity members all return the same empty string and are excluded from data
 * contract serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Filiale (Tabelle fili); nur die Spalten, die der Kassenjournal-Export liest.
    /// </summary>
    public class Fili : AbbildungBasis, IAbbildung
    {
        /// <summary>
        /// An int key paired with a decimal value, both defaulting to zero until set.
        /// </summary>
        private int _fili_key_fili;
        private decimal _fili_fili;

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
            return string.Format("fili_key_fili {0}", fili_key_fili);
        }

        #region AbbildungBasis

        /// <summary>
        /// Passes a single name and value pair to the base's ErzeugeID. The identity therefore
        /// follows fili_key_fili and changes whenever that property is reassigned, while fili_fili
        /// has no part in it.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return ErzeugeID("fili_key_fili", fili_key_fili);
        }

        #endregion

        /// <summary>"fili_key_fili" (Schluessel)</summary>
        public int fili_key_fili { get { return _fili_key_fili; } set { CheckPropertyChanged("fili_key_fili", ref _fili_key_fili, ref value); } }

        /// <summary>"fili_fili"</summary>
        public decimal fili_fili { get { return _fili_fili; } set { CheckPropertyChanged("fili_fili", ref _fili_fili, ref value); } }
    }
}
