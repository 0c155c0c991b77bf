/*
 * Holds one payment-type total of a Z closing for DSFinV-K CSV output: register ID, creation text,
 * Z number, payment type, payment name and amount. Equality and hashing are by value over these
 * six properties.
 */
using System;
using GlobaleDefinitionen.Checker;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkPaymentCsv : IEquatable<DsFinVkPaymentCsv>
    {
        public string ZKasseId { get; set; }
        public string ZErstellung { get; set; }
        public int ZNr { get; set; }
        public string ZahlartTyp { get; set; }
        public string ZahlartName { get; set; }
        public decimal ZZahlartBetrag { get; set; }

        /// <summary>
        /// Checks the exact runtime type, then casts so that the call binds to the typed Equals
        /// overload below.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkPaymentCsv)obj);
        }

        /// <summary>
        /// The hash follows the property order with multiply-by-397 and XOR in unchecked
        /// arithmetic. The decimal amount hash ignores scale, so 5m and 5.00m hash alike, just as
        /// they compare equal.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (ZKasseId != null ? ZKasseId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ZNr;
                hashCode = (hashCode * 397) ^ (ZahlartTyp != null ? ZahlartTyp.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ZahlartName != null ? ZahlartName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ZZahlartBetrag.GetHashCode();
                return hashCode;
            }
        }

        public bool Equals(DsFinVkPaymentCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Two totals for the same Z closing and payment type still differ if ZahlartName or
            // the amount differs.
            return string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr && string.Equals(ZahlartTyp, other.ZahlartTyp) && string.Equals(ZahlartName, other.ZahlartName) && ZZahlartBetrag == other.ZZahlartBetrag;
        }
    }
}
