/*
 * Holds one article line of a closing record, with settable text fields and a nullable quantity;
 * Kabs.Positionen is a list of these. Equality and hashing cover all five properties, and the ==
 * and != operators route through the same comparison.
 */
using System;
using GlobaleDefinitionen.Extensions;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Positionsdatensatz (Artikelinformationen) im Kassenabschluß
    /// </summary>
    public class KabsPosition : IEquatable<KabsPosition>
    {
        #region Eigenschaften

        /// <summary>Artikelnummer</summary>
        [StringLaenge(16)]
        public string Artikelnummer { get; set; }

        /// <summary>Das Modell</summary>
        [StringLaenge(30)]
        public string Modell { get; set; }

        /// <summary>Die Bestellnummer</summary>
        [StringLaenge(30)]
        public string Bestellnummer { get; set; }

        /// <summary>Die Größe</summary>
        [StringLaenge(7)]
        public string Groesse { get; set; }

        /// <summary>Menge</summary>
        public int? Menge { get; set; }

        #endregion

        public override string ToString()
        {
            return string.Format("Artikelnummer {0}, Modell {1}, Bestellnummer {2}, Größe {3}, Menge {4}", Artikelnummer, Modell, Bestellnummer, Groesse, Menge);
        }

        #region IEquatable

        public bool Equals(KabsPosition other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Text fields compare ordinally, with null equal to null; Menge uses lifted ==, so
            // null equals null, but null and 0 are not equal.
            return
                string.Equals(Artikelnummer, other.Artikelnummer) &&
                string.Equals(Modell, other.Modell) &&
                string.Equals(Bestellnummer, other.Bestellnummer) &&
                string.Equals(Groesse, other.Groesse) &&
                Menge == other.Menge;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires an exact type match, which keeps subclass instances unequal to a plain
            // KabsPosition.
            if (obj.GetType() != GetType())
                return false;
            return Equals((KabsPosition) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // All properties are settable, so the hash changes whenever a field changes; an
                // instance must not be altered while it serves as a dictionary or set key.
                var hashCode = Artikelnummer != null ? Artikelnummer.GetHashCode() : 0;
                hashCode = (hashCode*397) ^ (Modell != null ? Modell.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Bestellnummer != null ? Bestellnummer.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Groesse != null ? Groesse.GetHashCode() : 0);
                // A null Menge hashes to 0, the same as Menge 0; Equals still tells them apart,
                // which is a permitted collision.
                hashCode = (hashCode*397) ^ Menge.GetHashCode();
                return hashCode;
            }
        }

        public static bool operator ==(KabsPosition left, KabsPosition right)
        {
            // object.Equals handles null on either side before it calls the virtual Equals.
            return Equals(left, right);
        }

        public static bool operator !=(KabsPosition left, KabsPosition right)
        {
            return !Equals(left, right);
        }

        #endregion
    }
}
