namespace ElvoNex.Kasse.Abbildungen
{
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Diese Klasse stellt den OLAP-Cube "DsFinVK Export Datapayment" dar.
	/// </summary>

	public class DsFinVkExportDatapayment : global::GlobaleDefinitionen.AbbildungBasis, 
        global::GlobaleDefinitionen.IAbbildung, global::GlobaleDefinitionen.Interfaces.IAbbildungBasis, 
        System.ComponentModel.INotifyPropertyChanged, IEquatable<DsFinVkExportDatapayment> {
		
		#region Konstruktor

		/// <summary>
		/// Erzeugt ein ID-Dictionary zur Identifikation der Instanz
		/// </summary>
		/// <returns>Dictionary mit Spalten-Wert Paaren</returns>
		protected override System.Collections.Generic.Dictionary<string, object> _ErmittleID() 
        {
			// The identity dictionary uses only Keykast, while Equals compares all fifteen
			// properties.
			return this.ErzeugeID(this.Keykast);
		}
		
		#endregion
		
		#region Öffentliche Eigenschaften 
		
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
		/// Liefert/Setzt den Eigenschaftswert <see cref="Kasse"/>.
		/// </summary>
		public int Kasse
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
		/// Liefert/Setzt den Eigenschaftswert <see cref="BonNummer"/>.
		/// </summary>
		public int BonNummer
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="ZahlartId"/>.
		/// </summary>
		public int ZahlartId
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="ZahlartTyp"/>.
		/// </summary>
		public string ZahlartTyp
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="BonId"/>.
		/// </summary>
		public string BonId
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
		/// Liefert/Setzt den Eigenschaftswert <see cref="ZahlartName"/>.
		/// </summary>
		public string ZahlartName
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Waehrung"/>.
		/// </summary>
		public string Waehrung
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="BetragBasiswaehrung"/>.
		/// </summary>
		public decimal BetragBasiswaehrung
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="BetragZahlwaehrung"/>.
		/// </summary>
		public decimal BetragZahlwaehrung
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Anlagedatum"/>.
		/// </summary>
		public System.DateTime Anlagedatum
		{
			get;
			set;
		}

		#endregion

        #region Vergleichsoperationen

        /// <summary>
        /// Value equality over every property. Strings compare ordinally with two nulls equal,
        /// decimals by numeric value, and DateTime by ticks regardless of Kind.
        /// </summary>
        public bool Equals(DsFinVkExportDatapayment other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // BonNummer as an int and BonId as a string are compared independently, so both must
            // match for two rows to be equal.
            return this.Mandant == other.Mandant 
                    && this.Keyfili == other.Keyfili 
                    && this.Kasse == other.Kasse 
                    && this.Keykast == other.Keykast 
                    && this.BonNummer == other.BonNummer 
                    && this.ZahlartId == other.ZahlartId 
                    && string.Equals(this.ZahlartTyp, other.ZahlartTyp) 
                    && string.Equals(this.BonId, other.BonId) 
                    && string.Equals(this.KassenId, other.KassenId) 
                    && this.Erstellungsdatum.Equals(other.Erstellungsdatum) 
                    && string.Equals(this.ZahlartName, other.ZahlartName) 
                    && string.Equals(this.Waehrung, other.Waehrung) 
                    && this.BetragBasiswaehrung == other.BetragBasiswaehrung 
                    && this.BetragZahlwaehrung == other.BetragZahlwaehrung 
                    && this.Anlagedatum.Equals(other.Anlagedatum);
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
            // The exact type check keeps a derived instance from equalling a base one and keeps
            // Equals symmetric.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((DsFinVkExportDatapayment)obj);
        }

        /// <summary>
        /// Hashes the same fifteen properties Equals compares, in the same order, so equal
        /// instances always hash alike. Mutating a property after the instance is used as a key
        /// changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            // Unchecked lets the repeated multiplication by 397 wrap instead of throwing in a
            // checked build.
            unchecked
            {
                var hashCode = this.Mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Keyfili;
                hashCode = (hashCode * 397) ^ this.Kasse.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Keykast;
                // BonNummer is an int, so its hash is its own value.
                hashCode = (hashCode * 397) ^ this.BonNummer.GetHashCode();
                hashCode = (hashCode * 397) ^ this.ZahlartId;
                hashCode = (hashCode * 397) ^ (this.ZahlartTyp != null ? this.ZahlartTyp.GetHashCode() : 0);
                // Null strings contribute 0, matching string.Equals treating two nulls as equal.
                hashCode = (hashCode * 397) ^ (this.BonId != null ? this.BonId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KassenId != null ? this.KassenId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.Erstellungsdatum.GetHashCode();
                hashCode = (hashCode * 397) ^ (this.ZahlartName != null ? this.ZahlartName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Waehrung != null ? this.Waehrung.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.BetragBasiswaehrung.GetHashCode();
                hashCode = (hashCode * 397) ^ this.BetragZahlwaehrung.GetHashCode();
                // The DateTime hash follows its ticks, consistent with Equals ignoring Kind.
                hashCode = (hashCode * 397) ^ this.Anlagedatum.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }
}
