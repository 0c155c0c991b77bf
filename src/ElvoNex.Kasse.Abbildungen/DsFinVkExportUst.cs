/*
 * Holds one VAT-rate row of the DsFinVk export, identified through the base class by branch key,
 * register, session key and VAT key. Kennzeichen, Schluessel and Bezeichnung return empty strings,
 * so in the base class only the ID built in _ErmittleID tells rows apart. Value equality and the
 * hash code cover the same nine properties, so rows can serve as dictionary keys or set members.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Abbildungen
{
    /// <summary>
    /// Model für die Ust-Zeilen für den DsFinVk-Export
    /// </summary>
    public class DsFinVkExportUst : AbbildungBasis, IAbbildung, IEquatable<DsFinVkExportUst>
    {
        /// <summary>
        /// gibt die Mandantennummer zurück
        /// </summary>
        public Byte Mandant { get; set; }
        /// <summary>
        /// gibt den Key der Filiale zurück
        /// </summary>
        public Int32 Keyfili { get; set; }
        /// <summary>
        /// gibt die Kassennummer zurück
        /// </summary>
        public Int32 Kasse { get; set; }
        /// <summary>
        /// gibt die Kassen-ID zurück
        /// </summary>
        public String KassenId { get; set; }
        /// <summary>
        /// gibt das Erstellungsdatum zurück
        /// </summary>
        public DateTime Erstellungsdatum { get; set; }
        /// <summary>
        /// gibt den Key der Kassensitzung zurück
        /// </summary>
        public Int32 Keykast { get; set; }
        /// <summary>
        /// gibt den Ust-Schluessel zurück
        /// </summary>
        public Int32 UstSchluessel { get; set; }
        /// <summary>
        /// gibt den Ust-Satz zurück
        /// </summary>
        public decimal UstSatz { get; set; }
        /// <summary>
        /// gibt den Ust-Beschreibungstext zurück
        /// </summary>
        public String UstBeschr { get; set; }

        #region #### abstract Basis override ####

        /// <inheritdoc />
        protected override Dictionary<string, object> _ErmittleID()
        {
            // Only these four values form the ID, and Mandant, KassenId, Erstellungsdatum, UstSatz
            // and UstBeschr are left out. Two rows with Keyfili 3, Kasse 1, Keykast 500 and
            // UstSchluessel 2 therefore share an ID even when their rates differ, although Equals
            // treats them as different.
            return ErzeugeID
            (
                nameof(Keyfili), Keyfili,
                nameof(Kasse), Kasse,
                nameof(Keykast), Keykast,
                nameof(UstSchluessel), UstSchluessel
            );
        }

        /// <inheritdoc />
        public override IComparable Kennzeichen
        {
            // Returns an empty string whatever the row holds, as do Schluessel and Bezeichnung
            // below.
            get { return string.Empty; }
        }

        /// <inheritdoc />
        public override object Schluessel
        {
            get { return string.Empty; }
        }

        /// <inheritdoc />
        public override string Bezeichnung
        {
            get { return string.Empty; }
        }

        #endregion

        /// <inheritdoc />
        public bool Equals(DsFinVkExportUst other)
        {
            if(ReferenceEquals(null, other))
            {
                return false;
            }

            if(ReferenceEquals(this, other))
            {
                return true;
            }

            // string.Equals is ordinal and treats two nulls as equal. DateTime.Equals compares
            // ticks only. Decimal == compares values, so a UstSatz of 19m matches 19.00m.
            return Mandant == other.Mandant && Keyfili == other.Keyfili && Kasse == other.Kasse && string.Equals(KassenId, other.KassenId) && Erstellungsdatum.Equals(other.Erstellungsdatum) && Keykast == other.Keykast && UstSchluessel == other.UstSchluessel && string.Equals(UstBeschr, other.UstBeschr) && UstSatz == other.UstSatz;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if(ReferenceEquals(null, obj))
            {
                return false;
            }

            if(ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires an exact type match, so an instance of a derived class never equals a plain
            // DsFinVkExportUst, which keeps Equals symmetric.
            if(obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((DsFinVkExportUst) obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 chain wrap on overflow instead of throwing. Every
            // property is settable and feeds the hash, so a row must not be changed while it is
            // held as a key.
            unchecked
            {
                var hashCode = Mandant.GetHashCode();
                hashCode = (hashCode*397) ^ Keyfili;
                hashCode = (hashCode*397) ^ Kasse.GetHashCode();
                // A null string contributes 0, in line with Equals, where two null KassenIds are
                // equal.
                hashCode = (hashCode*397) ^ (KassenId != null ? KassenId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ Erstellungsdatum.GetHashCode();
                hashCode = (hashCode*397) ^ Keykast;
                hashCode = (hashCode*397) ^ UstSchluessel.GetHashCode();
                hashCode = (hashCode*397) ^ (UstBeschr != null ? UstBeschr.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ UstSatz.GetHashCode();
                return hashCode;
            }
        }
    }
}
