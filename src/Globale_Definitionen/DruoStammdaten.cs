/*
 * Holds the heading data of one register: the client, branch and register numbers plus the company
 * name, location, street, place and tax ID. Its ID consists of the three numbers only, while
 * equality and the hash code cover all eight values. The three inherited text members always
 * return an empty string and are kept out of data-contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
	public class DruoStammdaten : AbbildungBasis, IAbbildung, IEquatable<DruoStammdaten>
	{
		#region öffentliche Properties
		/// <summary>
		/// Gibt den Mandanten an
		/// </summary>
		public byte Mandant { get; set; }

		/// <summary>
		/// Gibt die Filiale an
		/// </summary>
		public int KeyFili { get; set; }

		/// <summary>
		/// Gibt die Kasse an
		/// </summary>
		public byte Kasse { get; set; }

		/// <summary>
		/// Gibt den Namen des Unternehmens an
		/// </summary>
		public string Unternehmen { get; set; } 

		/// <summary>
		/// Standort
		/// </summary>
		public string Standort { get; set; } 

		/// <summary>
		/// Straße des Standorts der Firma
		/// </summary>
		public string Strasse { get; set; }

		/// <summary>
		/// Postleitzahl und Ort des Standorts der Firma
		/// </summary>
		public string Ort { get; set; }

		/// <summary>
		/// Gibt die Umsatzsteuer-ID an
		/// </summary>
		public string UstId { get; set; } 
		#endregion

		#region überschriebene Funktionen
		/// <summary>
		/// Mandant is left out of the text, so entries of different clients whose other values are
		/// equal print alike.
		/// </summary>
		public override string ToString()
		{
			return string.Format("KeyFili {0}, Kasse {1}, Unternehmen {2}, Standort {3}, Strasse {4}, Ort {5}, UstId {6}",
				KeyFili, Kasse, Unternehmen, Standort, Strasse, Ort, UstId);
		}

		/// <summary>
		/// Identifies an entry by client, branch and register alone, so two entries can share this
		/// ID yet be unequal under Equals when one of their texts differs.
		/// </summary>
		protected override System.Collections.Generic.Dictionary<string, object> _ErmittleID()
		{
			return this.ErzeugeID(
				"Mandant", this.Mandant,
				"KeyFili", this.KeyFili,
				"Kasse", this.Kasse);
		}
		#endregion

		#region unbenutzte Funktionen

		[IgnoreDataMember]
		public override System.IComparable Kennzeichen
		{
			get { return string.Empty; }
		}

		[IgnoreDataMember]
		public override object Schluessel
		{
			get { return string.Empty; }
		}

		[IgnoreDataMember]
		public override string Bezeichnung
		{
			get { return string.Empty; }
		} 
		#endregion

		#region IEquatable Members
		public bool Equals(DruoStammdaten other)
		{
			if (ReferenceEquals(null, other)) { return false; }
			if (ReferenceEquals(this, other)) { return true; }

			// Texts are compared with string.Equals, which is ordinal and case-sensitive and
			// treats two nulls as equal.
			return Mandant == other.Mandant && KeyFili == other.KeyFili && Kasse == other.Kasse
				&& string.Equals(Unternehmen, other.Unternehmen) && string.Equals(Standort, other.Standort) && string.Equals(Strasse, other.Strasse)
				&& string.Equals(Ort, other.Ort) && string.Equals(UstId, other.UstId);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) { return false; }
			if (ReferenceEquals(this, obj)) { return true; }
			// An exact type match is required, so an instance of a derived type never equals a
			// DruoStammdaten.
			if (obj.GetType() != this.GetType()) { return false; }
			return Equals((DruoStammdaten)obj);
		}

		/// <summary>
		/// Combines the same eight values as Equals by multiplying by 397 and applying XOR.
		/// unchecked lets the product wrap on overflow, and a null text contributes 0. Because
		/// every value is settable, an instance must not change while it serves as a key in a
		/// hashed collection.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int result = Mandant.GetHashCode();
				result = (result * 397) ^ KeyFili;
				result = (result * 397) ^ Kasse.GetHashCode();
				result = (result * 397) ^ (Unternehmen != null ? Unternehmen.GetHashCode() : 0);
				result = (result * 397) ^ (Standort != null ? Standort.GetHashCode() : 0);
				result = (result * 397) ^ (Strasse != null ? Strasse.GetHashCode() : 0);
				result = (result * 397) ^ (Ort != null ? Ort.GetHashCode() : 0);
				result = (result * 397) ^ (UstId != null ? UstId.GetHashCode() : 0);
				return result;
			}
		} 
		#endregion
	}
}
