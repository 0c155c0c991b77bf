/*
 * Holds one row of the DSFinV-K TSE export: register and closure identifiers, TSE settings as
 * strings and the certificate as a list of strings. Equals checks the scalar columns first and
 * then compares the certificate lists without regard to order. GetHashCode uses only the list's
 * length from the certificate, which stays consistent with that order-free comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoNex.Kasse.Abbildungen
{
    /// <summary>
    /// Abbildung f&#252;r die Datenbereitstellung des TSE im DSFinVk
    /// </summary>
    /// <remarks>siehe dsfinv_84_beispieldatensatz_tse.csv</remarks>
    public class DsFinVkTseCsv : IEquatable<DsFinVkTseCsv>
    {
        public string ZKasseId { get; set; }
        public string ZErstellung { get; set; }
        public int ZNr { get; set; }
        public int TseId { get; set; }
        public string TseSerial { get; set; }
        public string TseSigAlgo { get; set; }
        public string TseZeitformat { get; set; }
        public string TsePdEncoding { get; set; }
        public string TsePublicKey { get; set; }
        /// <summary>
        /// Must be non-null on both sides whenever Equals reaches the list comparison, and on this
        /// instance for GetHashCode; a null list makes those calls throw.
        /// </summary>
        public IList<string> TseZertifikat { get; set; }

        public bool Equals(DsFinVkTseCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            if (string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr && TseId == other.TseId && string.Equals(TseSerial, other.TseSerial) &&
                string.Equals(TseSigAlgo, other.TseSigAlgo) && string.Equals(TseZeitformat, other.TseZeitformat) && string.Equals(TsePdEncoding, other.TsePdEncoding) && string.Equals(TsePublicKey, other.TsePublicKey))
            {
                // Every entry of this list must be found in the other list through its Contains,
                // and then the two counts must match. Order is ignored. With duplicates, [a, a, b]
                // and [a, b, b] pass both checks and count as equal.
                if (TseZertifikat.All(other.TseZertifikat.Contains))
                {
                    return TseZertifikat.Count == other.TseZertifikat.Count;
                }
            }

            // Reached when any scalar column differs or when an entry is missing from the other
            // list.
            return false;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((DsFinVkTseCsv) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (ZKasseId != null ? ZKasseId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZNr;
                hashCode = (hashCode*397) ^ TseId;
                hashCode = (hashCode*397) ^ (TseSerial != null ? TseSerial.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (TseSigAlgo != null ? TseSigAlgo.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (TseZeitformat != null ? TseZeitformat.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (TsePdEncoding != null ? TsePdEncoding.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (TsePublicKey != null ? TsePublicKey.GetHashCode() : 0);
                // Only the number of certificate entries enters the hash, so the same entries in a
                // different order hash alike.
                hashCode = (hashCode*397) ^ TseZertifikat.Count;
                return hashCode;
            }
        }
    }
}
