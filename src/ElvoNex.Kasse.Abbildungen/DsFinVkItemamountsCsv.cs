using System;

namespace ElvoNex.Kasse.Abbildungen
{
    /// <summary>
    /// Item-Amounts-Zeilen für den DsFinVk-Export aus der Datenbank
    /// </summary>
    public class DsFinVkItemamountsCsv:IEquatable<DsFinVkItemamountsCsv>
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
        /// gibt die PosZeile zurück
        /// </summary>
        public string PosZeile { get; set; }
        /// <summary>
        /// gibt den Typ (Beleg, Storno, AVBeleg) zurück
        /// </summary>
        public string Typ { get; set; }
        /// <summary>
        /// gibt den UstSchluessel zurück
        /// </summary>
        public int UstSchluessel { get; set; }
        /// <summary>
        /// gibt den PfBrutto zurück
        /// </summary>
        public decimal PfBrutto { get; set; }
        /// <summary>
        /// gibt den PfNetto zurück
        /// </summary>
        public decimal PfNetto { get; set; }
        /// <summary>
        /// gibt den PfUst zurück
        /// </summary>
        public decimal PfUst { get; set; }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Null is never equal, which keeps the object overload consistent with the typed one.
            if(ReferenceEquals(null, obj))
            {
                return false;
            }

            if(ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact type test keeps derived types unequal and the comparison symmetric.
            if(obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((DsFinVkItemamountsCsv) obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The factor 397 overflows quickly, and unchecked makes it wrap rather than throw.
            unchecked
            {
                // This hashes exactly the ten columns Equals compares, with a null string
                // contributing 0. Both lists must change together, or equal rows may hash
                // differently.
                var hashCode = ZKasseId != null ? ZKasseId.GetHashCode() : 0;
                hashCode = (hashCode*397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZNr;
                hashCode = (hashCode*397) ^ (BonId != null ? BonId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (PosZeile != null ? PosZeile.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Typ != null ? Typ.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ UstSchluessel;
                hashCode = (hashCode*397) ^ PfBrutto.GetHashCode();
                hashCode = (hashCode*397) ^ PfNetto.GetHashCode();
                hashCode = (hashCode*397) ^ PfUst.GetHashCode();
                return hashCode;
            }
        }

        /// <inheritdoc />
        public bool Equals(DsFinVkItemamountsCsv other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if(ReferenceEquals(this, other))
            {
                return true;
            }

            // PosZeile and Typ are compared as ordinal, case-sensitive strings, so "1" and "01"
            // are different lines. The three decimal amounts ignore scale, so 2.5 equals 2.50.
            return string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr && string.Equals(BonId, other.BonId) && string.Equals(PosZeile, other.PosZeile) && string.Equals(Typ, other.Typ) && UstSchluessel == other.UstSchluessel && PfBrutto == other.PfBrutto && PfNetto == other.PfNetto && PfUst == other.PfUst;
        }
    }
}
