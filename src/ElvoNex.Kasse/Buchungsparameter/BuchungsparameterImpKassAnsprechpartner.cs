/*
 * Wraps one KdapKasse as a booking parameter with value equality driven only by Ansprechpartner.
 * The typed Equals, the object override and both operators all end in the same comparison, so they
 * always agree.
 */
using System;

namespace ElvoNex.Kasse
{
    public class BuchungsparameterImpKassAnsprechpartner : ElvoNex.Datenzugriff.IBuchungsparameter, IEquatable<BuchungsparameterImpKassAnsprechpartner>
    {
        public GlobaleDefinitionen.Kasse.KdapKasse Ansprechpartner { get; set; }

        public bool Equals(BuchungsparameterImpKassAnsprechpartner other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Static object.Equals: two null contacts count as equal; otherwise the contact's own
            // Equals decides.
            return Equals(Ansprechpartner, other.Ansprechpartner);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterImpKassAnsprechpartner) obj);
        }

        public override int GetHashCode()
        {
            return (Ansprechpartner != null ? Ansprechpartner.GetHashCode() : 0);
        }

        public static bool operator ==(BuchungsparameterImpKassAnsprechpartner left, BuchungsparameterImpKassAnsprechpartner right)
        {
            // If both operands are null the result is true; if exactly one is null the result is
            // false, and no instance method is called.
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterImpKassAnsprechpartner left, BuchungsparameterImpKassAnsprechpartner right)
        {
            return !Equals(left, right);
        }
    }
}
