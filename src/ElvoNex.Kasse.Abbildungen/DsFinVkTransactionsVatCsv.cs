/*
 * Holds one row of the DSFinV-K per-VAT-key transaction export: the receipt identifiers plus
 * gross, net and tax amounts for one UstSchluessel. All eight columns are settable. Equality and
 * hashing both run over all eight columns in the same order, so rows that are equal also hash
 * alike.
 */
using System;

namespace ElvoNex.Kasse.Abbildungen
{
    /// <summary>
    /// Abbildung f&#252;r den USt-Schl&#252;ssel der Transactions im DSFinVk
    /// </summary>
    /// <remarks>siehe dsfinv_83_beispieldatensatz_transaktion_vat.csv</remarks>
    public class DsFinVkTransactionsVatCsv : IEquatable<DsFinVkTransactionsVatCsv>
    {
        public string ZKasseId { get; set; }
        public string ZErstellung { get; set; }
        public int ZNr { get; set; }
        public string BonId { get; set; }
        /// <summary>
        /// UstSchluessel is an int, and its GetHashCode returns the value itself, so the hash fold
        /// treats it exactly like ZNr.
        /// </summary>
        public int UstSchluessel { get; set; }
        public decimal BonBrutto { get; set; }
        public decimal BonNetto { get; set; }
        public decimal BonUst { get; set; }

        public bool Equals(DsFinVkTransactionsVatCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // Amounts compare with decimal ==, which is numeric rather than textual; strings
            // compare ordinally, with null matching only null.
            return string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr && string.Equals(BonId, other.BonId) && UstSchluessel == other.UstSchluessel && BonBrutto == other.BonBrutto && BonNetto == other.BonNetto && BonUst == other.BonUst;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Only an object of exactly the same runtime type can be equal.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((DsFinVkTransactionsVatCsv) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (ZKasseId != null ? ZKasseId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZNr;
                hashCode = (hashCode*397) ^ (BonId != null ? BonId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ UstSchluessel.GetHashCode();
                hashCode = (hashCode*397) ^ BonBrutto.GetHashCode();
                hashCode = (hashCode*397) ^ BonNetto.GetHashCode();
                hashCode = (hashCode*397) ^ BonUst.GetHashCode();
                return hashCode;
            }
        }
    }
}
