/*
 * Wraps one Kabz payment as a booking parameter. Its equality and hash code depend only on that
 * payment, compared through the payment's own Equals.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Kasse;

namespace ElvoNex.Kasse
{
	public class BuchungsparameterKassenbonZahlungen : IBuchungsparameter
	{
		public Kabz Zahlung { get; set; }

		protected bool Equals(BuchungsparameterKassenbonZahlungen other)
		{
			return Equals(Zahlung, other.Zahlung);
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
			return Equals((BuchungsparameterKassenbonZahlungen)obj);
		}

		public override int GetHashCode()
		{
			// A null payment hashes to 0. Equals also treats two null payments as equal, so the
			// two stay consistent.
			return Zahlung?.GetHashCode() ?? 0;
		}
	}
}
