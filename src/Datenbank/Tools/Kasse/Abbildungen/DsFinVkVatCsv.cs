// ReSharper disable InconsistentNaming
using System;

namespace ElvoNex.Kasse.Abbildungen
{
    /// <summary>
    /// CSV-Struktur für die Entwicklung von neuen DSFinV-K-Exporten 
    /// </summary>
    public class DsFinVkVatCsv : IEquatable<DsFinVkVatCsv>
    {
        

        public string ZKasseId { get; set; }

        public string ZErstellung { get; set; }

        public int ZNr { get; set; }

        public int UstSchluessel { get; set; }

        /// <summary>
        /// Equals compares this with the decimal == operator, which goes by numeric value, so 19.0
        /// and 19.00 count as the same rate.
        /// </summary>
        public decimal UstSatz { get; set; }

        public string UstBeschr { get; set; }

        /// <summary>
        /// The exact-type check keeps derived-class instances from comparing equal to this type.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkVatCsv) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Mixes all six properties with multiply-by-397 and XOR under unchecked, so
                // overflow wraps, and a null string adds 0; for example, with both strings null
                // and ZNr 3, the hash after ZNr is 3.
                var hashCode = (ZKasseId != null ? ZKasseId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZNr;
                hashCode = (hashCode*397) ^ UstSchluessel.GetHashCode();
                hashCode = (hashCode*397) ^ UstSatz.GetHashCode();
                hashCode = (hashCode*397) ^ (UstBeschr != null ? UstBeschr.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Covers the same six properties as GetHashCode, with ordinal string comparison and null
        /// equal to null.
        /// </summary>
        public bool Equals(DsFinVkVatCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr && UstSchluessel == other.UstSchluessel && UstSatz == other.UstSatz && string.Equals(UstBeschr, other.UstBeschr);
        }
    }
}
// ReSharper restore InconsistentNaming
