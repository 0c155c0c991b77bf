/*
 * Maps one row of the DSFinV-K transaction export, with all columns settable. The columns carry
 * register, closure and receipt identifiers, receipt type, storno flag and times, operator, gross
 * turnover and customer details. Equals(DsFinVkTransactionsCsv) compares all twenty-three columns.
 * Equals(object) admits only exactly this type before delegating to it. GetHashCode folds the same
 * columns so equal rows share a hash. No == operator is declared, so == stays reference equality.
 */
using System;

namespace ElvoNex.Kasse.Abbildungen
{
    /// <summary>
    /// Abbildung f&#252;r die Bereitstellung der Transactions im DSFinVk
    /// </summary>
    /// <remarks>siehe dsfinv_82_beispieldatensatz_transaktion.csv</remarks>
    public class DsFinVkTransactionsCsv : IEquatable<DsFinVkTransactionsCsv>
    {
        public string ZKasseId { get; set; }
        public string ZErstellung { get; set; }

        public int ZNr { get; set; }
        public string BonId { get; set; }
        public int BonNummer { get; set; }
        public string BonTyp { get; set; }
        public string BonName { get; set; }
        public string TerminalId { get; set; }
        public string BonStorno { get; set; }
        /// <summary>
        /// BonStart and BonEnde are plain strings, so equality compares their text. Two rows naming
        /// the same instant in different formats are therefore not equal.
        /// </summary>
        public string BonStart { get; set; }
        public string BonEnde { get; set; }
        /// <summary>
        /// BedienerId and KundeId are non-nullable ints, so an unassigned value reads as 0 and is
        /// compared and hashed like any other number.
        /// </summary>
        public int BedienerId { get; set; }
        public string BedienerName { get; set; }
        /// <summary>
        /// Bruttoumsatz is a decimal and compares numerically, so 12.5m equals 12.50m.
        /// </summary>
        public decimal Bruttoumsatz { get; set; }
        public string KundeName { get; set; }
        public int KundeId { get; set; }
        public string KundeTyp { get; set; }
        public string KundeStrasse { get; set; }
        public string KundePlz { get; set; }
        public string KundeOrt { get; set; }
        public string KundeLand { get; set; }
        public string KundeUstId { get; set; }
        public string BonNotiz { get; set; }

        public bool Equals(DsFinVkTransactionsCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // With both operands typed string, == is the string operator: an ordinal,
            // case-sensitive comparison in which null equals only null. The chain returns false at
            // the first differing column.
            return ZKasseId == other.ZKasseId && ZErstellung == other.ZErstellung && ZNr == other.ZNr && BonId == other.BonId &&
                   BonNummer == other.BonNummer && BonTyp == other.BonTyp && BonName == other.BonName && TerminalId == other.TerminalId && BonStorno == other.BonStorno &&
                   BonStart == other.BonStart && BonEnde == other.BonEnde && BedienerId == other.BedienerId && BedienerName == other.BedienerName && Bruttoumsatz == other.Bruttoumsatz &&
                   KundeName == other.KundeName && KundeId == other.KundeId && KundeTyp == other.KundeTyp && KundeStrasse == other.KundeStrasse && KundePlz == other.KundePlz &&
                   KundeOrt == other.KundeOrt && KundeLand == other.KundeLand && KundeUstId == other.KundeUstId && BonNotiz == other.BonNotiz;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Comparing GetType rather than using 'is' keeps equality symmetric if subclasses
            // exist.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((DsFinVkTransactionsCsv) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from ZKasseId's hash, or 0 when it is null. Each column then multiplies
                // the running value by 397 and XORs in its hash, and unchecked lets the product
                // wrap instead of throwing. Example: a running value of 1 followed by ZNr 3 gives
                // 397 ^ 3 = 398.
                int hashCode = (ZKasseId != null ? ZKasseId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZNr;
                hashCode = (hashCode*397) ^ (BonId != null ? BonId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ BonNummer;
                hashCode = (hashCode*397) ^ (BonTyp != null ? BonTyp.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (BonName != null ? BonName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (TerminalId != null ? TerminalId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (BonStorno != null ? BonStorno.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (BonStart != null ? BonStart.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (BonEnde != null ? BonEnde.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ BedienerId;
                hashCode = (hashCode*397) ^ (BedienerName != null ? BedienerName.GetHashCode() : 0);
                // decimal.GetHashCode keeps the hash consistent with decimal ==, so 12.5m and
                // 12.50m hash alike.
                hashCode = (hashCode*397) ^ Bruttoumsatz.GetHashCode();
                hashCode = (hashCode*397) ^ (KundeName != null ? KundeName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ KundeId;
                hashCode = (hashCode*397) ^ (KundeTyp != null ? KundeTyp.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (KundeStrasse != null ? KundeStrasse.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (KundePlz != null ? KundePlz.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (KundeOrt != null ? KundeOrt.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (KundeLand != null ? KundeLand.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (KundeUstId != null ? KundeUstId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (BonNotiz != null ? BonNotiz.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
