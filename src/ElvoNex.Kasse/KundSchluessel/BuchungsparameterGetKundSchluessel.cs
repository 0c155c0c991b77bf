/*
 * Request parameter for a customer-key lookup that carries a single Verbundschluessel and compares
 * by it, so equal keys give equal parameter objects and equal hash codes.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse;
using System;
using GlobaleDefinitionen.Kasse;

namespace ElvoNex.Kasse
{
    #region BuchungsparameterGetKundSchluessel

    public class BuchungsparameterGetKundSchluessel : IBuchungsparameter, IEquatable<BuchungsparameterGetKundSchluessel>
    {
        /// <summary>
        /// Public field rather than a property. Equality and hashing read it directly, so changing
        /// it alters both.
        /// </summary>
        public string Verbundschluessel;

        public bool Equals(BuchungsparameterGetKundSchluessel other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Ordinal, case-sensitive comparison: two null keys are equal, while a null key and a
            // value are not.
            return string.Equals(Verbundschluessel, other.Verbundschluessel);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // A subclass instance never compares equal to this type, because the runtime types
            // must match.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterGetKundSchluessel) obj);
        }

        public override int GetHashCode()
        {
            return (Verbundschluessel != null ? Verbundschluessel.GetHashCode() : 0);
        }

        public static bool operator ==(BuchungsparameterGetKundSchluessel left, BuchungsparameterGetKundSchluessel right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterGetKundSchluessel left, BuchungsparameterGetKundSchluessel right)
        {
            return !Equals(left, right);
        }
    }

    #endregion
}
