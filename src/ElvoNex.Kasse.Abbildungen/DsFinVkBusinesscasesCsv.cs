/*
 * Holds one record of business-case turnover for a cash-register closing, identified by register
 * id, creation string and closing number, with a case type and name, an agency, a VAT key and
 * gross, net and tax amounts. Equality and hashing are by value over all ten properties, so
 * duplicate records can be found in sets or dictionaries.
 */
namespace ElvoNex.Kasse.Abbildungen
{
    using System;

    public class DsFinVkBusinesscasesCsv : IEquatable<DsFinVkBusinesscasesCsv>
    {
        public string ZKasseId { get; set; }

        public string ZErstellung { get; set; }

        public int ZNr { get; set; }

        public string GvTyp { get; set; }

        public string GvName { get; set; }

        public int AgenturId { get; set; }

        public int UstSchluessel { get; set; }

        public decimal Bruttoumsatz { get; set; }

        public decimal Nettoumsatz { get; set; }

        public decimal Umsatzsteuer { get; set; }

        /// <summary>
        /// Strings compare ordinally and case-sensitively, with two nulls counting as equal.
        /// Amounts compare as decimal values, so 10.0m equals 10.00m.
        /// </summary>
        public bool Equals(DsFinVkBusinesscasesCsv other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr && string.Equals(GvTyp, other.GvTyp) && string.Equals(GvName, other.GvName)
                   && AgenturId == other.AgenturId && UstSchluessel == other.UstSchluessel && Bruttoumsatz == other.Bruttoumsatz && Nettoumsatz == other.Nettoumsatz && Umsatzsteuer == other.Umsatzsteuer;
        }

        /// <summary>
        /// The exact-type check makes an instance of a derived class never equal to this base type,
        /// even with the same field values.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return this.Equals((DsFinVkBusinesscasesCsv)obj);
        }

        /// <summary>
        /// Multiply-by-397-then-XOR over the same ten fields as Equals; unchecked lets the products
        /// wrap. For example, with both strings null and ZNr 5, the value after ZNr is (0*397)^5 =
        /// 5, and the next step starts from 5*397 = 1985.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = this.ZKasseId != null ? this.ZKasseId.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (this.ZErstellung != null ? this.ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.ZNr;
                hashCode = (hashCode * 397) ^ (this.GvTyp != null ? this.GvTyp.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.GvName != null ? this.GvName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.AgenturId;
                hashCode = (hashCode * 397) ^ this.UstSchluessel.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Bruttoumsatz.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Nettoumsatz.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Umsatzsteuer.GetHashCode();
                return hashCode;
            }
        }
    }
}
