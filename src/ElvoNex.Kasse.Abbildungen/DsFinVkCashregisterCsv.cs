/*
 * Holds the register master data of one closing: register id, creation string and closing number,
 * plus the hardware make, model and serial number, software make and version, base currency code
 * and a string flag for missing VAT assignment. All ten properties are strings except ZNr, and all
 * ten take part in value equality and hashing.
 */
namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkCashregisterCsv : System.IEquatable<DsFinVkCashregisterCsv>
    {
        public string ZKasseId { get; set; }

        public string ZErstellung { get; set; }

        public int ZNr { get; set; }

        public string KasseBrand { get; set; }

        public string KasseModell { get; set; }

        public string KasseSerienNr { get; set; }

        public string KasseSwBrand { get; set; }

        public string KasseSwVersion { get; set; }

        public string KasseBasisWaehCode { get; set; }

        public string KeineUstZuordnung { get; set; }

        /// <summary>
        /// The type check requires the exact runtime type, so subclass instances never compare
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return this.Equals((DsFinVkCashregisterCsv)obj);
        }

        /// <summary>
        /// Each field is mixed in as hash*397 XOR field hash, with 0 for a null string; unchecked
        /// keeps the wrap-around from raising OverflowException.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = this.ZKasseId != null ? this.ZKasseId.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (this.ZErstellung != null ? this.ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.ZNr;
                hashCode = (hashCode * 397) ^ (this.KasseBrand != null ? this.KasseBrand.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseModell != null ? this.KasseModell.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseSerienNr != null ? this.KasseSerienNr.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseSwBrand != null ? this.KasseSwBrand.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseSwVersion != null ? this.KasseSwVersion.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseBasisWaehCode != null ? this.KasseBasisWaehCode.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KeineUstZuordnung != null ? this.KeineUstZuordnung.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Compares all ten properties; the nine strings use ordinal, case-sensitive string.Equals,
        /// where null matches only null.
        /// </summary>
        public bool Equals(DsFinVkCashregisterCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(this.ZKasseId, other.ZKasseId) && string.Equals(this.ZErstellung, other.ZErstellung) && this.ZNr == other.ZNr && string.Equals(this.KasseBrand, other.KasseBrand) && string.Equals(this.KasseModell, other.KasseModell) && string.Equals(this.KasseSerienNr, other.KasseSerienNr) && string.Equals(this.KasseSwBrand, other.KasseSwBrand) && string.Equals(this.KasseSwVersion, other.KasseSwVersion) && string.Equals(this.KasseBasisWaehCode, other.KasseBasisWaehCode) && string.Equals(this.KeineUstZuordnung, other.KeineUstZuordnung);
        }
    }
}
