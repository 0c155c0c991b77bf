/*
 * Holds one row of the DSFinV-K subitem export. Its first five columns are the same identifiers
 * the other DSFinV-K records start with, followed by item, goods group, quantity and base price
 * columns. Equality is by value over all seventeen columns, and GetHashCode mixes the same columns
 * in the same order so equal rows hash alike. No == operator is declared, so == on two instances
 * still compares references; use Equals for value comparison.
 */
using System;

namespace ElvoNex.Kasse.Abbildungen
{
    /// <summary>
    /// Abbildung f&#252;r die Bereitstellung der Subitems in DSFinVK
    /// </summary>
    /// <remarks>siehe dsfinv_81_beispieldatensatz_subitem.csv</remarks>
    public class DsFinVkSubitemsCsv : IEquatable<DsFinVkSubitemsCsv>
    {
        public string ZKasseId { get; set; }
        public string ZErstellung { get; set; }
        public int ZNr { get; set; }
        public string BonId { get; set; }
        public string PosZeile { get; set; }
        public string ZiArtNr { get; set; }
        public string ZiGtin { get; set; }
        public string ZiName { get; set; }
        public string ZiWarenGrId { get; set; }
        public string ZiWarenGr { get; set; }
        /// <summary>
        /// ZiMenge and ZiFaktor are ints, so they hold whole numbers only and compare and hash by
        /// their plain value.
        /// </summary>
        public int ZiMenge { get; set; }
        public int ZiFaktor { get; set; }
        public string ZiEinheit { get; set; }
        public int ZiUstSchluessel { get; set; }
        /// <summary>
        /// The price columns are decimal. Comparison is numeric, so 1.0m and 1.00m count as equal
        /// and also produce the same hash.
        /// </summary>
        public decimal ZiBasispreisBrutto { get; set; }
        public decimal ZiBasispreisNetto { get; set; }
        public decimal ZiBasispreisUst { get; set; }

        public bool Equals(DsFinVkSubitemsCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // Strings compare ordinally, with null matching only null, and ints and decimals
            // compare by value. The && chain returns false at the first differing column.
            return string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr && string.Equals(BonId, other.BonId) && string.Equals(PosZeile, other.PosZeile) && string.Equals(ZiArtNr, other.ZiArtNr) && string.Equals(ZiGtin, other.ZiGtin) && string.Equals(ZiName, other.ZiName) && string.Equals(ZiWarenGrId, other.ZiWarenGrId) && string.Equals(ZiWarenGr, other.ZiWarenGr) && ZiMenge == other.ZiMenge && ZiFaktor == other.ZiFaktor && string.Equals(ZiEinheit, other.ZiEinheit) && ZiUstSchluessel == other.ZiUstSchluessel && ZiBasispreisBrutto == other.ZiBasispreisBrutto && ZiBasispreisNetto == other.ZiBasispreisNetto && ZiBasispreisUst == other.ZiBasispreisUst;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Objects of any other runtime type, including derived types, are never equal.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((DsFinVkSubitemsCsv) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same 397 multiply-and-XOR fold as the other DSFinV-K records. Int
                // columns enter with their own value and decimals through decimal.GetHashCode.
                // Because every column is settable, a changed instance hashes differently and can
                // no longer be found in a hash-based collection it was added to.
                int hashCode = (ZKasseId != null ? ZKasseId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZNr;
                hashCode = (hashCode*397) ^ (BonId != null ? BonId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (PosZeile != null ? PosZeile.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZiArtNr != null ? ZiArtNr.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZiGtin != null ? ZiGtin.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZiName != null ? ZiName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZiWarenGrId != null ? ZiWarenGrId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZiWarenGr != null ? ZiWarenGr.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZiMenge;
                hashCode = (hashCode*397) ^ ZiFaktor;
                hashCode = (hashCode*397) ^ (ZiEinheit != null ? ZiEinheit.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZiUstSchluessel;
                hashCode = (hashCode*397) ^ ZiBasispreisBrutto.GetHashCode();
                hashCode = (hashCode*397) ^ ZiBasispreisNetto.GetHashCode();
                hashCode = (hashCode*397) ^ ZiBasispreisUst.GetHashCode();
                return hashCode;
            }
        }
    }
}
