/*
 * Holds one KundKasse as a booking parameter. Equality and hashing depend only on Kunde, so two
 * parameter objects wrapping equal customers compare equal and hash alike.
 */
using System;

namespace ElvoNex.Kasse
{
    public class BuchungsparameterImpKassKunde : ElvoNex.Datenzugriff.IBuchungsparameter, IEquatable<BuchungsparameterImpKassKunde>
    {
        public GlobaleDefinitionen.Kasse.KundKasse Kunde { get; set; }

        public bool Equals(BuchungsparameterImpKassKunde other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(Kunde, other.Kunde);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the identical runtime type before delegating to the typed Equals.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterImpKassKunde) obj);
        }

        public override int GetHashCode()
        {
            // A null Kunde hashes to 0, which matches Equals treating two null customers as equal.
            return (Kunde != null ? Kunde.GetHashCode() : 0);
        }

        public static bool operator ==(BuchungsparameterImpKassKunde left, BuchungsparameterImpKassKunde right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterImpKassKunde left, BuchungsparameterImpKassKunde right)
        {
            return !Equals(left, right);
        }
    }
}
