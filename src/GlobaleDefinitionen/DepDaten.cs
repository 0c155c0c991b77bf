/*
 * Holds the Kabs and Kaut lists of one entry, and compares two instances list by list through the
 * IstGleich extension.
 */
using System.Collections.Generic;
using GlobaleDefinitionen.Extensions;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Enthält alle De-/Postionsdaten einer De-/Posiiton
	/// </summary>
	public class DepDaten : System.IEquatable<DepDaten>
	{
		#region public-Member

		public IList<Kabs> BonSignaturen;
		public IList<Kaut> Kartendaten;

		#endregion

		#region IEquatable

		public bool Equals(DepDaten other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return BonSignaturen.IstGleich(other.BonSignaturen) 
					&& Kartendaten.IstGleich( other.Kartendaten);
		}

		/// <summary>
		/// An instance of a derived type never equals a DepDaten here, because the exact runtime
		/// types must match.
		/// </summary>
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

			return Equals((DepDaten)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// A null list counts as 0. The first hash is multiplied by 397 and XORed with the
				// second, and unchecked lets the product wrap instead of throwing on overflow.
				return ((BonSignaturen != null ? BonSignaturen.GetHashCode() : 0) * 397)
					^ (Kartendaten != null ? Kartendaten.GetHashCode() : 0);
			}
		}

		public static bool operator ==(DepDaten left, DepDaten right)
		{
			// object.Equals handles null on either side before calling the virtual Equals, so null
			// == null is true.
			return Equals(left, right);
		}

		public static bool operator !=(DepDaten left, DepDaten right)
		{
			return !Equals(left, right);
		}

		#endregion
  }
}
