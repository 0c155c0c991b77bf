/*
 * Describes one run of signature ids from VonId to BisId, inclusive, that share a certificate. It
 * has value equality over all three properties, so two groups with the same certificate and bounds
 * are equal.
 */
using System;
using JetBrains.Annotations;

namespace ElvoNex.Kasse
{
	public class DepDatenGruppierung : IEquatable<DepDatenGruppierung>
	{
		[NotNull]
		public string Zertifikat { get; set; }
		[NotNull]
		public int VonId { get; set; }
		[NotNull]
		public int BisId { get; set; }
		[NotNull]
		public override string ToString() => $"Belege für Zertifikat {Zertifikat} von Id {VonId} bis Id {BisId}";
		public bool Equals(DepDatenGruppierung other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return string.Equals(Zertifikat, other.Zertifikat) && VonId == other.VonId && BisId == other.BisId;
		}
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != GetType()) return false;
			return Equals((DepDatenGruppierung) obj);
		}
		public override int GetHashCode()
		{
			unchecked
			{
				// Combines the hashes with multiplier 397 and XOR, and a null certificate counts
				// as 0. The unchecked block lets the product wrap around instead of throwing on
				// overflow.
				var hashCode = (Zertifikat != null ? Zertifikat.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ VonId;
				hashCode = (hashCode * 397) ^ BisId;
				return hashCode;
			}
		}
		/// <summary>
		/// The static object.Equals handles null on either side before it calls the override.
		/// </summary>
		public static bool operator ==(DepDatenGruppierung left, DepDatenGruppierung right) => Equals(left, right);
		public static bool operator !=(DepDatenGruppierung left, DepDatenGruppierung right) => !Equals(left, right);
	}
}
