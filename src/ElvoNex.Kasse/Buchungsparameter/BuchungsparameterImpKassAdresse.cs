/*
 * Carries one AdreKasse as a booking parameter and gives it value equality: two instances are
 * equal when they have exactly the same runtime type and their Adresse values compare equal. The
 * hash code follows Adresse, so equal instances hash alike.
 */
using System;

namespace ElvoNex.Kasse
{
    public class BuchungsparameterImpKassAdresse : ElvoNex.Datenzugriff.IBuchungsparameter, IEquatable<BuchungsparameterImpKassAdresse>
    {
        public GlobaleDefinitionen.Kasse.AdreKasse Adresse { get; set; }

        public bool Equals(BuchungsparameterImpKassAdresse other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(Adresse, other.Adresse);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type match, so a derived instance never equals a base instance even when both
            // hold the same Adresse.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterImpKassAdresse) obj);
        }

        public override int GetHashCode()
        {
            return (Adresse != null ? Adresse.GetHashCode() : 0);
        }

        public static bool operator ==(BuchungsparameterImpKassAdresse left, BuchungsparameterImpKassAdresse right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterImpKassAdresse left, BuchungsparameterImpKassAdresse right)
        {
            return !Equals(left, right);
        }
    }
}
