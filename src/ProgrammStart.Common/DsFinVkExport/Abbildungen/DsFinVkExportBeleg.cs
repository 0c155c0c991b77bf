namespace ElvoNex.Kasse.Abbildungen
{
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Diese Klasse stellt den OLAP-Cube "DsFinVK Export Belege" dar.
	/// </summary>
	public class DsFinVkExportBeleg : global::GlobaleDefinitionen.AbbildungBasis, 
        global::GlobaleDefinitionen.IAbbildung, global::GlobaleDefinitionen.Interfaces.IAbbildungBasis, 
        System.ComponentModel.INotifyPropertyChanged, IEquatable<DsFinVkExportBeleg> {
		
		#region Konstruktor

		/// <summary>
		/// Erzeugt ein ID-Dictionary zur Identifikation der Instanz
		/// </summary>
		/// <returns>Dictionary mit Spalten-Wert Paaren</returns>
		protected override System.Collections.Generic.Dictionary<string, object>_ErmittleID() 
        {
			// The identity dictionary is built from Id alone, while Equals compares every
			// property. Two rows with the same Id but any other differing value are unequal yet
			// share this identity.
			return this.ErzeugeID(this.Id);
		}
		
		#endregion
		
		#region Öffentliche Eigenschaften 
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Id"/>.
		/// </summary>
		public int Id
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Mandant"/>.
		/// </summary>
		public byte Mandant
		{
			// Mandant is a byte, so it holds 0 to 255, and its hash contribution is that same
			// value.
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Keyfili"/>.
		/// </summary>
		public int Keyfili
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Filiale"/>.
		/// </summary>
		public int Filiale
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Kasse"/>.
		/// </summary>
		public byte Kasse
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KassenId"/>.
		/// </summary>
		public string KassenId
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Keykast"/>.
		/// </summary>
		public int Keykast
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="BonPos"/>.
		/// </summary>
		public int BonPos
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="BonNr"/>.
		/// </summary>
		public string BonNr
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="PosArt"/>.
		/// </summary>
		public string PosArt
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="GvTyp"/>.
		/// </summary>
		public string GvTyp
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Datum"/>.
		/// </summary>
		public System.DateTime Datum
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Details"/>.
		/// </summary>
		public string Details
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Artikeltext"/>.
		/// </summary>
		public string Artikeltext
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="PosStatus"/>.
		/// </summary>
		public string PosStatus
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Artikelnummer"/>.
		/// </summary>
		public string Artikelnummer
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Gtin"/>.
		/// </summary>
		public string Gtin
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Warengruppe"/>.
		/// </summary>
		public string Warengruppe
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="WarengruppenBez"/>.
		/// </summary>
		public string WarengruppenBez
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Menge"/>.
		/// </summary>
		public int Menge
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="UstId"/>.
		/// </summary>
		public short UstId
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="VkSoll"/>.
		/// </summary>
		public decimal VkSoll
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="VkSollNetto"/>.
		/// </summary>
		public decimal VkSollNetto
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="VkAkt"/>.
		/// </summary>
		public decimal VkAkt
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="VkAktGesamt"/>.
		/// </summary>
		public decimal VkAktGesamt
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="VkAktGesamtNetto"/>.
		/// </summary>
		public decimal VkAktGesamtNetto
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="VkIstGesamt"/>.
		/// </summary>
		public decimal VkIstGesamt
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="VkIstGesamtNetto"/>.
		/// </summary>
		public decimal VkIstGesamtNetto
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="MwStPlus"/>.
		/// </summary>
		public decimal MwStPlus
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="MwStMinus"/>.
		/// </summary>
		public decimal MwStMinus
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="PosRabatt"/>.
		/// </summary>
		public decimal PosRabatt
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="PosRabattNetto"/>.
		/// </summary>
		public decimal PosRabattNetto
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Basispreis"/>.
		/// </summary>
		public decimal Basispreis
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="BasispreisNetto"/>.
		/// </summary>
		public decimal BasispreisNetto
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="ZahlWaehrung"/>.
		/// </summary>
		public string ZahlWaehrung
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="ZahlWaehrungBetrag"/>.
		/// </summary>
		public decimal ZahlWaehrungBetrag
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="ZahlBetrag"/>.
		/// </summary>
		public decimal ZahlBetrag
		{
			get;
			set;
		}

		#endregion

        #region Vergleichsoperationen

        /// <summary>
        /// Value equality over all properties. Strings compare ordinally and case-sensitively, with
        /// two nulls equal. Decimals compare by numeric value, so 2.50m equals 2.5m. DateTime
        /// compares by ticks only, so Kind is ignored.
        /// </summary>
        public bool Equals(DsFinVkExportBeleg other)
        {
            // A null argument is never equal, which keeps x.Equals(null) false.
            if (ReferenceEquals(null, other)) return false;
            // The same reference is equal without walking the long comparison chain.
            if (ReferenceEquals(this, other)) return true;
            // The && chain stops at the first differing property. A property that is hashed must
            // also be compared here, or equal instances could hash differently.
            return this.Id == other.Id && this.Mandant == other.Mandant && this.Keyfili == other.Keyfili && this.Filiale == other.Filiale && this.Kasse == other.Kasse && string.Equals(this.KassenId, other.KassenId) && this.Keykast == other.Keykast && this.BonPos == other.BonPos && string.Equals(this.BonNr, other.BonNr) && string.Equals(this.PosArt, other.PosArt) && string.Equals(this.GvTyp, other.GvTyp) && this.Datum.Equals(other.Datum) && string.Equals(this.Details, other.Details) && string.Equals(this.Artikeltext, other.Artikeltext) && string.Equals(this.PosStatus, other.PosStatus) && string.Equals(this.Artikelnummer, other.Artikelnummer) && string.Equals(this.Gtin, other.Gtin) && string.Equals(this.Warengruppe, other.Warengruppe) && string.Equals(this.WarengruppenBez, other.WarengruppenBez) && this.Menge == other.Menge && this.UstId == other.UstId && this.VkSoll == other.VkSoll && this.VkSollNetto == other.VkSollNetto && this.VkAkt == other.VkAkt && this.VkAktGesamt == other.VkAktGesamt && this.VkAktGesamtNetto == other.VkAktGesamtNetto && this.VkIstGesamt == other.VkIstGesamt && this.VkIstGesamtNetto == other.VkIstGesamtNetto && this.MwStPlus == other.MwStPlus && this.MwStMinus == other.MwStMinus && this.PosRabatt == other.PosRabatt && this.PosRabattNetto == other.PosRabattNetto && this.Basispreis == other.Basispreis && this.BasispreisNetto == other.BasispreisNetto && string.Equals(this.ZahlWaehrung, other.ZahlWaehrung) && this.ZahlWaehrungBetrag == other.ZahlWaehrungBetrag && this.ZahlBetrag == other.ZahlBetrag;
        }

        /// <summary>
        /// Requiring the exact runtime type, rather than an is-check, means a derived instance
        /// never equals a base one, so Equals stays symmetric.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            // The cast cannot fail because the runtime type was matched just above.
            return Equals((DsFinVkExportBeleg)obj);
        }

        /// <summary>
        /// Combines every property that Equals compares, so equal instances always hash alike. The
        /// properties are settable, so an instance changed after being used as a set member or
        /// dictionary key is no longer found under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            // The repeated multiplication by 397 overflows after a few steps. Unchecked makes it
            // wrap instead of throwing in a checked build.
            unchecked
            {
                // Seeded with Id. For Id = 1 and Mandant = 2, the next step gives 1 * 397 ^ 2 =
                // 399.
                var hashCode = this.Id;
                hashCode = (hashCode * 397) ^ this.Mandant.GetHashCode();
                // Int properties are XORed directly, since an int's hash is its own value.
                hashCode = (hashCode * 397) ^ this.Keyfili;
                hashCode = (hashCode * 397) ^ this.Filiale;
                hashCode = (hashCode * 397) ^ this.Kasse.GetHashCode();
                // A null string contributes 0, in line with string.Equals treating two nulls as
                // equal.
                hashCode = (hashCode * 397) ^ (this.KassenId != null ? this.KassenId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.Keykast;
                hashCode = (hashCode * 397) ^ this.BonPos;
                hashCode = (hashCode * 397) ^ (this.BonNr != null ? this.BonNr.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.PosArt != null ? this.PosArt.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.GvTyp != null ? this.GvTyp.GetHashCode() : 0);
                // The DateTime hash derives from its ticks, consistent with Equals ignoring Kind.
                hashCode = (hashCode * 397) ^ this.Datum.GetHashCode();
                hashCode = (hashCode * 397) ^ (this.Details != null ? this.Details.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Artikeltext != null ? this.Artikeltext.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.PosStatus != null ? this.PosStatus.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Artikelnummer != null ? this.Artikelnummer.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Gtin != null ? this.Gtin.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Warengruppe != null ? this.Warengruppe.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.WarengruppenBez != null ? this.WarengruppenBez.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.Menge;
                hashCode = (hashCode * 397) ^ this.UstId.GetHashCode();
                hashCode = (hashCode * 397) ^ this.VkSoll.GetHashCode();
                hashCode = (hashCode * 397) ^ this.VkSollNetto.GetHashCode();
                hashCode = (hashCode * 397) ^ this.VkAkt.GetHashCode();
                hashCode = (hashCode * 397) ^ this.VkAktGesamt.GetHashCode();
                hashCode = (hashCode * 397) ^ this.VkAktGesamtNetto.GetHashCode();
                hashCode = (hashCode * 397) ^ this.VkIstGesamt.GetHashCode();
                hashCode = (hashCode * 397) ^ this.VkIstGesamtNetto.GetHashCode();
                hashCode = (hashCode * 397) ^ this.MwStPlus.GetHashCode();
                hashCode = (hashCode * 397) ^ this.MwStMinus.GetHashCode();
                hashCode = (hashCode * 397) ^ this.PosRabatt.GetHashCode();
                hashCode = (hashCode * 397) ^ this.PosRabattNetto.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Basispreis.GetHashCode();
                hashCode = (hashCode * 397) ^ this.BasispreisNetto.GetHashCode();
                hashCode = (hashCode * 397) ^ (this.ZahlWaehrung != null ? this.ZahlWaehrung.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.ZahlWaehrungBetrag.GetHashCode();
                hashCode = (hashCode * 397) ^ this.ZahlBetrag.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }
}
