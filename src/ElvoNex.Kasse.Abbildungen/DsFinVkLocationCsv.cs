/*
 * Holds the location (business address) row of a Z closing for DSFinV-K CSV output: register ID,
 * creation text, Z number, name, street, postal code, city, country and VAT ID. Equality and
 * hashing are by value over all nine properties. The typed Equals is declared after GetHashCode,
 * and Equals(object) reaches it through the cast.
 */
using System;
using GlobaleDefinitionen.Checker;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkLocationCsv : IEquatable<DsFinVkLocationCsv>
    {
        public string ZKasseId { get; set; }
        public string ZErstellung { get; set; }
        public int ZNr { get; set; }
        public string LocName { get; set; }
        public string LocStrasse { get; set; }
        public string LocPlz { get; set; }
        public string LocOrt { get; set; }
        public string LocLand { get; set; }
        public string LocUstId { get; set; }


        /// <summary>
        /// After the exact type check, the cast selects the Equals(DsFinVkLocationCsv) overload
        /// further down, so the property comparison lives only there.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkLocationCsv)obj);
        }

        /// <summary>
        /// LocPlz is a string, so a postal code's leading zeros are kept and take part in the hash
        /// and the comparison. The properties match those in Equals, keeping equal rows in the same
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (ZKasseId != null ? ZKasseId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ZNr;
                hashCode = (hashCode * 397) ^ (LocName != null ? LocName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (LocStrasse != null ? LocStrasse.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (LocPlz != null ? LocPlz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (LocOrt != null ? LocOrt.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (LocLand != null ? LocLand.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (LocUstId != null ? LocUstId.GetHashCode() : 0);
                return hashCode;
            }
        }

        public bool Equals(DsFinVkLocationCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Address fields compare ordinally and case-sensitively, so "Berlin" and "berlin" make
            // different rows.
            return string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr && string.Equals(LocName, other.LocName) && string.Equals(LocStrasse, other.LocStrasse) && string.Equals(LocPlz, other.LocPlz) && string.Equals(LocOrt, other.LocOrt) && string.Equals(LocLand, other.LocLand) && string.Equals(LocUstId, other.LocUstId);
        }
    }
}
