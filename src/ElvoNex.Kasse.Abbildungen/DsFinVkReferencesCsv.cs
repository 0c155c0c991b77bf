/*
 * Holds one row of the DSFinV-K references export as eleven settable columns. ToString dumps the
 * row for debugging. Equals(object) checks for the exact runtime type and then hands over to the
 * typed Equals, and GetHashCode folds the same eleven columns so equal rows share a hash. The ==
 * and != operators go through the static object.Equals, which handles nulls before any column is
 * read.
 */
using System;

namespace ElvoNex.Kasse.Abbildungen
{
    /// <summary>
    /// Abbildung f&#252;r die Bereitstellung der Referenzen in DSFinVK
    /// </summary>
    public class DsFinVkReferencesCsv : IEquatable<DsFinVkReferencesCsv>
    {
        public string ZKasseId { get; set; }
        public string ZErstellung { get; set; }
        public int ZNr { get; set; }
        public string BonId { get; set; }
        public string PosZeile { get; set; }
        public string RefTyp { get; set; }
        public string RefName { get; set; }
        public string RefDatum { get; set; }
        public string RefZKasseId { get; set; }
        public int RefZNr { get; set; }
        public string RefBonId { get; set; }

        /// <summary>
        /// Debug-Beschreibung des Objektes
        /// </summary>
        /// <returns>Beschreibungstext</returns>
        public override string ToString()
        {
            // Lists every column in declaration order; a null string column prints as empty text
            // because interpolation turns null into an empty string.
            return $"ZKasseId {ZKasseId}, ZErstellung {ZErstellung}, ZNr {ZNr}, BonId {BonId}, PosZeile {PosZeile}, RefTyp {RefTyp}, " +
                   $"RefName {RefName}, RefDatum {RefDatum}, RefZKasseId {RefZKasseId}, RefZNr {RefZNr}, RefBonId {RefBonId}";
        }

        public bool Equals(DsFinVkReferencesCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // string.Equals(string, string) compares ordinally and case-sensitively and treats two
            // nulls as equal, so a null column matches only another null, never an empty string.
            return string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr &&
                   string.Equals(BonId, other.BonId) && string.Equals(PosZeile, other.PosZeile) && string.Equals(RefTyp, other.RefTyp) &&
                   string.Equals(RefName, other.RefName) && string.Equals(RefDatum, other.RefDatum) && string.Equals(RefZKasseId, other.RefZKasseId) &&
                   RefZNr == other.RefZNr && string.Equals(RefBonId, other.RefBonId);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type, so a derived instance with identical columns is
            // never equal to a base instance, which keeps Equals symmetric.
            if (obj.GetType() != this.GetType()) return false;

            return Equals((DsFinVkReferencesCsv) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null string contributes 0. Each further column multiplies the running value by
                // 397 and XORs in its hash, and unchecked lets overflow wrap. Example: with
                // ZKasseId and ZErstellung null and ZNr 5, the value runs 0, 0, 5, and the next
                // step starts from 5*397 = 1985. All properties are settable, so an instance must
                // not change while it is a key in a hash set or dictionary.
                var hashCode = (ZKasseId != null ? ZKasseId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZNr;
                hashCode = (hashCode*397) ^ (BonId != null ? BonId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (PosZeile != null ? PosZeile.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (RefTyp != null ? RefTyp.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (RefName != null ? RefName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (RefDatum != null ? RefDatum.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (RefZKasseId != null ? RefZKasseId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ RefZNr;
                hashCode = (hashCode*397) ^ (RefBonId != null ? RefBonId.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(DsFinVkReferencesCsv left, DsFinVkReferencesCsv right)
        {
            // Binds to the static object.Equals. The same reference or two nulls give true,
            // exactly one null gives false, and otherwise the virtual Equals(object) above
            // decides.
            return Equals(left, right);
        }

        public static bool operator !=(DsFinVkReferencesCsv left, DsFinVkReferencesCsv right)
        {
            return !Equals(left, right);
        }
    }
}
