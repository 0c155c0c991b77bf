/*
 * Carries one row of the TSE transaction table as it is written to the DSFinV-K CSV export, with
 * creation, start, end and creation-date values already held as text. Equality and hashing work on
 * property values rather than references, so two rows built separately from the same data compare
 * equal.
 */
using System;

namespace ElvoNex.Kasse.Abbildungen
{
    /// <summary>
    /// Export CSV-Struktur für die TSE-Transaktionstabelle im DSFinV-K-Export (TSE)
    /// </summary>
    public class DsFinVkTransactionsTseCsv : IEquatable<DsFinVkTransactionsTseCsv>
    {
        public string ZKasseId { get; set; }

        /// <summary>
        /// Held as a string like TseTaStart, TseTaEnde and Anlagedatum, so equality compares the
        /// exact text, and the same instant formatted two different ways makes two rows unequal.
        /// </summary>
        public string ZErstellung { get; set; }

        public int ZNr { get; set; }

        public string BonId { get; set; }

        public string BonNr { get; set; }

        public int LfdNr { get; set; }

        public int TseId { get; set; }

        public int TseTaNr { get; set; }

        public string TseTaStart { get; set; }

        public string TseTaEnde { get; set; }

        public string TseTaVorgangsart { get; set; }

        public int TseTaSigZ { get; set; }

        public string TseTaSig { get; set; }

        public string TseTaFehler { get; set; }

        public string TseTaVorgangsdaten { get; set; }

        public string Anlagedatum { get; set; }

        /// <summary>
        /// The exact-type check rejects derived-class instances, so equality holds only between
        /// objects of the same runtime type.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkTransactionsTseCsv) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the fields in declaration order with multiply-by-397 and XOR, and
                // overflow wraps under unchecked; a null string adds 0. For example, ZKasseId and
                // ZErstellung both null give 0, then ZNr 5 gives 0*397 ^ 5 = 5. TseTaSigZ and
                // TseTaSig are not included.
                var hashCode = (ZKasseId != null ? ZKasseId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZNr;
                hashCode = (hashCode*397) ^ (BonId != null ? BonId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (BonNr != null ? BonNr.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ LfdNr;
                hashCode = (hashCode*397) ^ TseId;
                hashCode = (hashCode*397) ^ TseTaNr;
                hashCode = (hashCode*397) ^ (TseTaStart != null ? TseTaStart.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (TseTaEnde != null ? TseTaEnde.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (TseTaVorgangsart != null ? TseTaVorgangsart.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (TseTaFehler != null ? TseTaFehler.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (TseTaVorgangsdaten != null ? TseTaVorgangsdaten.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Anlagedatum != null ? Anlagedatum.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Checks the same fields as GetHashCode and leaves out TseTaSigZ and TseTaSig, so rows
        /// that differ only in signature counter or signature text are equal; strings compare
        /// ordinally, with null equal to null.
        /// </summary>
        public bool Equals(DsFinVkTransactionsTseCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr && string.Equals(BonId, other.BonId) && string.Equals(BonNr, other.BonNr) && LfdNr == other.LfdNr && TseId == other.TseId && TseTaNr == other.TseTaNr && string.Equals(TseTaStart, other.TseTaStart) && string.Equals(TseTaEnde, other.TseTaEnde) && string.Equals(TseTaVorgangsart, other.TseTaVorgangsart) && string.Equals(TseTaFehler, other.TseTaFehler) && string.Equals(TseTaVorgangsdaten, other.TseTaVorgangsdaten) && string.Equals(Anlagedatum, other.Anlagedatum);
        }
    }
}
