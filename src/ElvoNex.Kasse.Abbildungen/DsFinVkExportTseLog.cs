/*
 * Holds one TSE log blob for a register, with its tenant, branch and register keys and a numeric
 * Id, as an AbbildungBasis entity. _ErmittleID gives the base class the entity identity, built
 * from the Id value alone. Equality and hashing cover every property except Mandant, and they
 * compare the Log bytes by array reference.
 */
namespace ElvoNex.Kasse.Abbildungen
{
    using System;
    using System.Collections.Generic;

    using GlobaleDefinitionen;
    using GlobaleDefinitionen.Interfaces;

    public class DsFinVkExportTseLog : AbbildungBasis, IAbbildung, IAbbildungBasis, IEquatable<DsFinVkExportTseLog>
    {
        /// <summary>
        /// Builds the identity from the single key "id" with the value of Id; the other key fields
        /// do not take part.
        /// </summary>
        protected override Dictionary<String, object> _ErmittleID()
        {
            return ErzeugeID("id", Id);
        }

        public byte Mandant { get; set; }

        public int Keyfili { get; set; }

        public int Filiale { get; set; }

        public byte Kasse { get; set; }

        public int Keykast { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// Raw log bytes; both Equals and GetHashCode look at this array by reference, not by
        /// content.
        /// </summary>
        public byte[] Log { get; set; }

        /// <summary>
        /// Mandant is not compared, so records that differ only in tenant are equal. Log goes
        /// through object.Equals, which for arrays is reference equality: two logs with identical
        /// bytes in separate arrays are unequal.
        /// </summary>
        public bool Equals(DsFinVkExportTseLog other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return Keyfili == other.Keyfili && Filiale == other.Filiale && this.Kasse == other.Kasse && Keykast == other.Keykast && Id == other.Id && Equals(Log, other.Log);
        }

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
            return Equals((DsFinVkExportTseLog)obj);
        }

        /// <summary>
        /// Hashes the same five fields plus the Log reference, leaving out Mandant just as Equals
        /// does. Array GetHashCode is reference based, which stays consistent with the reference
        /// comparison of Log.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = Keyfili;
                hashCode = (hashCode * 397) ^ Filiale;
                hashCode = (hashCode * 397) ^ this.Kasse.GetHashCode();
                hashCode = (hashCode * 397) ^ Keykast;
                hashCode = (hashCode * 397) ^ Id;
                hashCode = (hashCode * 397) ^ (Log != null ? Log.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
