/*
 * Holds one cash amount per currency for a register closing, keyed by register id, creation string
 * and closing number plus the currency code. Equality and hashing use all five properties by
 * value.
 */
namespace ElvoNex.Kasse.Abbildungen
{
    using System;

    public class DsFinVkCashPerCurrencyCsv : IEquatable<DsFinVkCashPerCurrencyCsv>
    {
        public string ZKasseId { get; set; }

        public string ZErstellung { get; set; }

        public int ZNr { get; set; }

        public string ZahlartWaeh { get; set; }

        public decimal ZahlartBetragWaeh { get; set; }

        /// <summary>
        /// Same-type-only comparison: a derived instance with equal fields is still unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return this.Equals((DsFinVkCashPerCurrencyCsv)obj);
        }

        /// <summary>
        /// Combines the five fields in Equals order with multiply-by-397 and XOR, a null string
        /// contributing 0, and wraps on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = this.ZKasseId != null ? this.ZKasseId.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (this.ZErstellung != null ? this.ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.ZNr;
                hashCode = (hashCode * 397) ^ (this.ZahlartWaeh != null ? this.ZahlartWaeh.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.ZahlartBetragWaeh.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Strings compare ordinally, treating null equal to null, and the amount compares by
        /// decimal value.
        /// </summary>
        public bool Equals(DsFinVkCashPerCurrencyCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(this.ZKasseId, other.ZKasseId) && string.Equals(this.ZErstellung, other.ZErstellung) && this.ZNr == other.ZNr && string.Equals(this.ZahlartWaeh, other.ZahlartWaeh) && this.ZahlartBetragWaeh == other.ZahlartBetragWaeh;
        }
    }
}
