/*
 * Holds one VAT line of a receipt position for DSFinV-K CSV output: Z closing identifiers, receipt
 * ID, position line, VAT key, and gross, net and VAT amounts. ZErstellung and PosZeile are strings
 * here, so their formatting is fixed by whoever fills them. Equality and hashing are by value over
 * all nine properties.
 */
using System;
using GlobaleDefinitionen.Checker;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkLinesVatCsv : IEquatable<DsFinVkLinesVatCsv>
    {
        public string ZKasseId { get; set; }
        public string ZErstellung { get; set; }
        public int ZNr { get; set; }
        public string BonId{ get; set; }
        public string PosZeile { get; set; }
        public int UstSchluessel { get; set; }
        public decimal PosBrutto { get; set; }
        public decimal PosNetto { get; set; }
        public decimal PosUst { get; set; }

        public bool Equals(DsFinVkLinesVatCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // ZErstellung is compared as text, so two timestamps that differ only in formatting
            // count as different rows. The three amounts compare by decimal value, ignoring
            // trailing zeros.
            return string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr && string.Equals(BonId, other.BonId) && string.Equals(PosZeile, other.PosZeile) && UstSchluessel == other.UstSchluessel && PosBrutto == other.PosBrutto && PosNetto == other.PosNetto && PosUst == other.PosUst;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkLinesVatCsv)obj);
        }

        /// <summary>
        /// Starts from the ZKasseId hash (0 if null) and mixes in each further property with
        /// multiply-by-397 and XOR. Example: with ZKasseId and ZErstellung null, ZNr 7 gives (0 *
        /// 397) ^ 0 = 0, then (0 * 397) ^ 7 = 7.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (ZKasseId != null ? ZKasseId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ZNr;
                hashCode = (hashCode * 397) ^ (BonId != null ? BonId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PosZeile != null ? PosZeile.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ UstSchluessel.GetHashCode();
                hashCode = (hashCode * 397) ^ PosBrutto.GetHashCode();
                hashCode = (hashCode * 397) ^ PosNetto.GetHashCode();
                hashCode = (hashCode * 397) ^ PosUst.GetHashCode();
                return hashCode;
            }
        }
    }
}
