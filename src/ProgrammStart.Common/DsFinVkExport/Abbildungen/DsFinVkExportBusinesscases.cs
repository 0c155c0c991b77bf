namespace ElvoNex.Kasse.Abbildungen
{
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Diese Klasse stellt den OLAP-Cube "DsFinVK Export Businesscases" dar.
	/// </summary>
	public class DsFinVkExportBusinesscases : global::GlobaleDefinitionen.AbbildungBasis, 
        global::GlobaleDefinitionen.IAbbildung, global::GlobaleDefinitionen.Interfaces.IAbbildungBasis, 
        System.ComponentModel.INotifyPropertyChanged, IEquatable<DsFinVkExportBusinesscases> {
		
		#region Konstruktor

		/// <summary>
		/// Erzeugt ein ID-Dictionary zur Identifikation der Instanz
		/// </summary>
		/// <returns>Dictionary mit Spalten-Wert Paaren</returns>
		protected override System.Collections.Generic.Dictionary<string, object>_ErmittleID() 
        {
			// The identity dictionary uses only Keykast, while Equals compares all fourteen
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
		/// Liefert/Setzt den Eigenschaftswert <see cref="GeschaeftsvorfallArtTyp"/>.
		/// </summary>
		public string GeschaeftsvorfallArtTyp
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="GeschaeftsvorfallArtName"/>.
		/// </summary>
		public string GeschaeftsvorfallArtName
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="AgenturId"/>.
		/// </summary>
		public int AgenturId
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
		/// Liefert/Setzt den Eigenschaftswert <see cref="Bruttoumsatz"/>.
		/// </summary>
		public decimal Bruttoumsatz
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Nettoumsatz"/>.
		/// </summary>
		public decimal Nettoumsatz
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="Umsatzsteuer"/>.
		/// </summary>
		public decimal Umsatzsteuer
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
        public bool Equals(DsFinVkExportBusinesscases other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Mandant is compared first and Keykast only sixth, so rows from different Mandant
            // values are rejected earliest.
            return this.Mandant == other.Mandant 
                    && this.Keyfili == other.Keyfili 
                    && this.Kasse == other.Kasse 
                    && string.Equals(this.KassenId, other.KassenId) 
                    && this.Erstellungsdatum.Equals(other.Erstellungsdatum) 
                    && this.Keykast == other.Keykast 
                    && string.Equals(this.GeschaeftsvorfallArtTyp, other.GeschaeftsvorfallArtTyp) 
                    && string.Equals(this.GeschaeftsvorfallArtName, other.GeschaeftsvorfallArtName) 
                    && this.AgenturId == other.AgenturId 
                    && this.UstId == other.UstId 
                    && this.Bruttoumsatz == other.Bruttoumsatz 
                    && this.Nettoumsatz == other.Nettoumsatz 
                    && this.Umsatzsteuer == other.Umsatzsteuer 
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
            return Equals((DsFinVkExportBusinesscases)obj);
        }

        /// <summary>
        /// Hashes the same fourteen properties Equals compares, so equal instances hash alike. For
        /// Mandant = 3 and Keyfili = 10, the second step gives 3 * 397 ^ 10 = 1191 ^ 10 = 1197.
        /// </summary>
        public override int GetHashCode()
        {
            // Unchecked lets the products wrap on overflow instead of throwing in a checked build.
            unchecked
            {
                var hashCode = this.Mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Keyfili;
                // Kasse is an int here, so GetHashCode yields the value itself, just like XORing
                // it directly.
                hashCode = (hashCode * 397) ^ this.Kasse.GetHashCode();
                // Null strings contribute 0, matching string.Equals treating two nulls as equal.
                hashCode = (hashCode * 397) ^ (this.KassenId != null ? this.KassenId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.Erstellungsdatum.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Keykast;
                hashCode = (hashCode * 397) ^ (this.GeschaeftsvorfallArtTyp != null ? this.GeschaeftsvorfallArtTyp.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.GeschaeftsvorfallArtName != null ? this.GeschaeftsvorfallArtName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.AgenturId.GetHashCode();
                hashCode = (hashCode * 397) ^ this.UstId.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Bruttoumsatz.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Nettoumsatz.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Umsatzsteuer.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Anlagedatum.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }
}
