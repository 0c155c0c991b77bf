/*
 * Holds a single string, Leer, and compares and hashes by that string alone.
 */
using System;

namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkLeerCsv : IEquatable<DsFinVkLeerCsv>
    {
        public string Leer { get; set; }

        public bool Equals(DsFinVkLeerCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(Leer, other.Leer);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkLeerCsv)obj);
        }

        public override int GetHashCode()
        {
            // A null Leer hashes to 0, and two instances with null Leer are equal through
            // string.Equals. The result agrees with Equals.
            return Leer != null ? Leer.GetHashCode() : 0;
        }
    }
}
