namespace ElvoNex.Kasse.Abbildungen
{
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Diese Klasse stellt den OLAP-Cube "DsFinVK Export Bonkopf USt" dar.
	/// </summary>
	public class DsFinVkExportBonkopfUst : global::GlobaleDefinitionen.AbbildungBasis, 
        global::GlobaleDefinitionen.IAbbildung, global::GlobaleDefinitionen.Interfaces.IAbbildungBasis, 
        System.ComponentModel.INotifyPropertyChanged, IEquatable<DsFinVkExportBonkopfUst> {
		
		#region Konstruktor

		/// <summary>
		/// Erzeugt ein ID-Dictionary zur Identifikation der Instanz
		/// </summary>
		/// <returns>Dictionary mit Spalten-Wert Paaren</returns>
		protected override System.Collections.Generic.Dictionary<string, object>_ErmittleID() 
        {
			// The identity dictionary uses only Id, while Equals compares every property.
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
		/// Liefert/Setzt den Eigenschaftswert <see cref="Erstellungsdatum"/>.
		/// </summary>
		public System.DateTime Erstellungsdatum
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
		/// Liefert/Setzt den Eigenschaftswert <see cref="UstId"/>.
		/// </summary>
		public int UstId
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="BetragBrutto"/>.
		/// </summary>
		public decimal BetragBrutto
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="BetragNetto"/>.
		/// </summary>
		public decimal BetragNetto
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="BetragUst"/>.
		/// </summary>
		public decimal BetragUst
		{
			get;
			set;
		}

		/// <summary>
		/// Kennzeichen, Schluessel and Bezeichnung always return the empty string. Every instance
		/// reports the same value for all three, so they never tell two rows apart.
		/// </summary>
		public override IComparable Kennzeichen
		{
			get
			{
				return "";
			}
		}

		public override object Schluessel
		{
			get
			{
				return "";
			}
		}

		public override string Bezeichnung
		{
			get
			{
				return "";
			}
		}

		#endregion

        #region Vergleichsoperationen

        /// <summary>
        /// Strings compare ordinally with two nulls equal, decimals by numeric value, and DateTime
        /// by ticks regardless of Kind.
        /// </summary>
        public bool Equals(DsFinVkExportBonkopfUst other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // For DateTime, == compares ticks, the same as Equals.
            return this.Id == other.Id 
                    && this.Mandant == other.Mandant 
                    && this.Keyfili == other.Keyfili 
                    && this.Filiale == other.Filiale 
                    && this.Kasse == other.Kasse 
                    && this.Erstellungsdatum == other.Erstellungsdatum 
                    && string.Equals(this.KassenId, other.KassenId) 
                    && this.Keykast == other.Keykast 
                    && this.BonPos == other.BonPos 
                    && string.Equals(this.BonNr, other.BonNr) 
                    && this.UstId == other.UstId 
                    && this.BetragBrutto == other.BetragBrutto 
                    && this.BetragNetto == other.BetragNetto 
                    && this.BetragUst == other.BetragUst;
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
            // The exact type check keeps a derived instance from equalling a base one.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((DsFinVkExportBonkopfUst)obj);
        }

        /// <summary>
        /// Erstellungsdatum is compared in Equals but not hashed. Equal instances still agree on
        /// every hashed field, so the contract holds. Rows differing only in that date share a
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            // Unchecked lets the multiply-and-XOR chain wrap on overflow instead of throwing.
            unchecked
            {
                var hashCode = this.Id;
                hashCode = (hashCode * 397) ^ this.Mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Keyfili;
                hashCode = (hashCode * 397) ^ this.Filiale;
                hashCode = (hashCode * 397) ^ this.Kasse.GetHashCode();
                // A null KassenId contributes 0, matching string.Equals treating two nulls as
                // equal.
                hashCode = (hashCode * 397) ^ (this.KassenId != null ? this.KassenId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.Keykast;
                hashCode = (hashCode * 397) ^ this.BonPos;
                hashCode = (hashCode * 397) ^ (this.BonNr != null ? this.BonNr.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.UstId.GetHashCode();
                hashCode = (hashCode * 397) ^ this.BetragBrutto.GetHashCode();
                hashCode = (hashCode * 397) ^ this.BetragNetto.GetHashCode();
                hashCode = (hashCode * 397) ^ this.BetragUst.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }
}
