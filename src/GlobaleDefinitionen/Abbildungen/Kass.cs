/*
 * Holds one row of the kass table: a till number, which alone forms the record's key, and the
 * number of the branch it belongs to. A record's identity comes from _ErmittleID. Kennzeichen,
 * Schluessel and Bezeichnung return an empty string for every instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Kasse (Stammdaten) mit der Nummer ihrer Filiale; bestimmt das Verzeichnis der Bongrafiken.
    /// </summary>
    public class Kass : AbbildungBasis, IAbbildung
    {
        /// <summary>
        /// Till number. As a byte it ranges from 0 to 255.
        /// </summary>
        private byte _kass_kasse;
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
            // Only the key column is printed, so two tills that differ only in fili_fili produce
            // the same text.
            return string.Format("kass_kasse {0}", kass_kasse);
        }

        #region AbbildungBasis

        protected override Dictionary<string, object> _ErmittleID()
        {
            // The key dictionary gets the single pair kass_kasse. fili_fili is left out, so
            // changing a till's branch does not change its identity.
            return ErzeugeID("kass_kasse", kass_kasse);
        }

        #endregion

        /// <summary>"kass_kasse" (Schluessel)</summary>
        public byte kass_kasse { get { return _kass_kasse; } set { CheckPropertyChanged("kass_kasse", ref _kass_kasse, ref value); } }

        /// <summary>"fili_fili"</summary>
        public decimal fili_fili { get { return _fili_fili; } set { CheckPropertyChanged("fili_fili", ref _fili_fili, ref value); } }
    }
}
