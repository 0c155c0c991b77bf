using System;

namespace ElvoNex.Kasse.Abbildungen
{
    /// <summary>
    /// Data-Payment-Zeilen für den DsFinVk-Export aus der Datenbank
    /// </summary>
    public class DsFinVkDatapaymentCsv : IEquatable<DsFinVkDatapaymentCsv>
    {
        /// <summary>
        /// gibt die ZKasseId zurück
        /// </summary>
        public string ZKasseId { get; set; }
        /// <summary>
        /// gibt das ZErstellung-Datum in einem best. String-Format zurück
        /// </summary>
        public string ZErstellung { get; set; }
        /// <summary>
        /// gibt die ZNummer durchnummeriert zurück
        /// </summary>
        public int ZNr { get; set; }
        /// <summary>
        /// gibt die BonId zurück
        /// </summary>
        public string BonId { get; set; }
        /// <summary>
        /// gibt den Zahlungsweisen-Typ zurück
        /// </summary>
        public string ZahlartTyp { get; set; }
        /// <summary>
        /// gibt den Zahlungsweisen-Namen zurück
        /// </summary>
        public string ZahlartName { get; set; }
        /// <summary>
        /// gibt die Währung zurück
        /// </summary>
        public string Waehrungscode { get; set; }
        /// <summary>
        /// gibt den Fremdwährungsbetrag zurück
        /// </summary>
        public decimal BetragFremdwaehrung { get; set; }
        /// <summary>
        /// gibt den Betrag in der Basiswährung zurück
        /// </summary>
        public decimal BetragBasiswaehrung { get; set; }

        /// <inheritdoc />
        public bool Equals(DsFinVkDatapaymentCsv other)
        {
            // A null argument is never equal, so comparing a row with null is safe and simply
            // yields false.
            if(ReferenceEquals(null, other))
            {
                return false;
            }

            if(ReferenceEquals(this, other))
            {
                return true;
            }

            // Every column takes part, both amounts included. The strings are compared ordinally
            // and case-sensitively, and two null strings count as equal. The decimal comparison
            // ignores scale, so 5.0 and 5.00 match.
            return string.Equals(ZKasseId, other.ZKasseId)
                && string.Equals(ZErstellung, other.ZErstellung)
                && ZNr == other.ZNr && string.Equals(BonId, other.BonId)
                && string.Equals(ZahlartTyp, other.ZahlartTyp)
                && string.Equals(ZahlartName, other.ZahlartName)
                && string.Equals(Waehrungscode, other.Waehrungscode)
                && BetragFremdwaehrung == other.BetragFremdwaehrung
                && BetragBasiswaehrung == other.BetragBasiswaehrung;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if(ReferenceEquals(null, obj))
            {
                return false;
            }

            if(ReferenceEquals(this, obj))
            {
                return true;
            }

            // This is an exact type test rather than "is", so a derived row never equals a base
            // row and equality stays symmetric.
            if(obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((DsFinVkDatapaymentCsv) obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Multiplying by 397 overflows easily, and unchecked lets it wrap instead of throwing
            // in a checked build.
            unchecked
            {
                // This hashes the same nine members that Equals compares, with a null string
                // adding 0. Any member hashed here must also be compared in Equals, or equal rows
                // could get different hashes.
                var hashCode = ZKasseId != null ? ZKasseId.GetHashCode() : 0;
                hashCode = (hashCode*397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZNr;
                hashCode = (hashCode*397) ^ (BonId != null ? BonId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZahlartTyp != null ? ZahlartTyp.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZahlartName != null ? ZahlartName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Waehrungscode != null ? Waehrungscode.GetHashCode() : 0);
                // The decimal hash is consistent with decimal equality, so 5.0 and 5.00 hash
                // alike.
                hashCode = (hashCode*397) ^ BetragFremdwaehrung.GetHashCode();
                hashCode = (hashCode*397) ^ BetragBasiswaehrung.GetHashCode();
                return hashCode;
            }
        }
    }
}
