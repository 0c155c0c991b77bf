namespace ElvoNex.Kasse.Abbildungen
{
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Diese Klasse stellt den OLAP-Cube "DsFinVK Export Stammdaten" dar.
	/// </summary>
	public class DsFinVkExportStammdaten : global::GlobaleDefinitionen.AbbildungBasis, 
        global::GlobaleDefinitionen.IAbbildung, global::GlobaleDefinitionen.Interfaces.IAbbildungBasis, 
        System.ComponentModel.INotifyPropertyChanged, IEquatable<DsFinVkExportStammdaten> {
		
		#region Konstruktor

		/// <summary>
		/// Erzeugt ein ID-Dictionary zur Identifikation der Instanz
		/// </summary>
		/// <returns>Dictionary mit Spalten-Wert Paaren</returns>
		protected override System.Collections.Generic.Dictionary<string, object>_ErmittleID() 
        {
			// The identity dictionary uses only Keykast, while Equals compares all thirty-three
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
		/// Liefert/Setzt den Eigenschaftswert <see cref="Buchungstag"/>.
		/// </summary>
		public System.DateTime Buchungstag
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="TaxonomieVersion"/>.
		/// </summary>
		public string TaxonomieVersion
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="StartId"/>.
		/// </summary>
		public string StartId
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="EndeId"/>.
		/// </summary>
		public string EndeId
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="MandName"/>.
		/// </summary>
		public string MandName
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="MandStrasse"/>.
		/// </summary>
		public string MandStrasse
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="MandPlz"/>.
		/// </summary>
		public string MandPlz
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="MandOrt"/>.
		/// </summary>
		public string MandOrt
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="MandLand"/>.
		/// </summary>
		public string MandLand
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="MandSteuerNr"/>.
		/// </summary>
		public string MandSteuerNr
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="MandUstId"/>.
		/// </summary>
		public string MandUstId
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="SummeAlleZahlungen"/>.
		/// </summary>
		public decimal SummeAlleZahlungen
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="SummeAlleBarZahlungen"/>.
		/// </summary>
		public decimal SummeAlleBarZahlungen
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KasseName"/>.
		/// </summary>
		public string KasseName
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KasseStrasse"/>.
		/// </summary>
		public string KasseStrasse
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KassePlz"/>.
		/// </summary>
		public string KassePlz
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KasseOrt"/>.
		/// </summary>
		public string KasseOrt
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KasseLand"/>.
		/// </summary>
		public string KasseLand
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KasseUstId"/>.
		/// </summary>
		public string KasseUstId
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KasseBrand"/>.
		/// </summary>
		public string KasseBrand
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KasseModel"/>.
		/// </summary>
		public string KasseModel
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KasseSerienNr"/>.
		/// </summary>
		public string KasseSerienNr
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KasseSwBrand"/>.
		/// </summary>
		public string KasseSwBrand
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KasseSwVersion"/>.
		/// </summary>
		public string KasseSwVersion
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KasseBasisWaehCode"/>.
		/// </summary>
		public string KasseBasisWaehCode
		{
			get;
			set;
		}
		
		/// <summary>
		/// Liefert/Setzt den Eigenschaftswert <see cref="KeineUstZuordnung"/>.
		/// </summary>
		public string KeineUstZuordnung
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

		/// <summary>
		/// Kennzeichen, Schluessel and Bezeichnung always return string.Empty. Every instance
		/// reports the same value for all three, so they never tell two rows apart.
		/// </summary>
		public override IComparable Kennzeichen
		{
			get
			{
				return string.Empty;
			}
		}

		public override object Schluessel
		{
			get
			{
				return string.Empty;
			}
		}

		public override string Bezeichnung
		{
			get
			{
				return string.Empty;
			}
		}

		#endregion

        #region Vergleichsoperationen

        /// <summary>
        /// Value equality over all thirty-three properties. Decimals compare by numeric value, and
        /// DateTime by ticks regardless of Kind.
        /// </summary>
        public bool Equals(DsFinVkExportStammdaten other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // String properties compare ordinally and case-sensitively, so "Berlin" and "berlin"
            // differ, and null differs from an empty string. Two nulls are equal.
            return this.Mandant == other.Mandant 
                    && this.Keyfili == other.Keyfili 
                    && this.Kasse == other.Kasse 
                    && string.Equals(this.KassenId, other.KassenId) 
                    && this.Erstellungsdatum.Equals(other.Erstellungsdatum) 
                    && this.Keykast == other.Keykast 
                    && this.Buchungstag.Equals(other.Buchungstag) 
                    && string.Equals(this.TaxonomieVersion, other.TaxonomieVersion) 
                    && string.Equals(this.StartId, other.StartId) 
                    && string.Equals(this.EndeId, other.EndeId) 
                    && string.Equals(this.MandName, other.MandName) 
                    && string.Equals(this.MandStrasse, other.MandStrasse) 
                    && string.Equals(this.MandPlz, other.MandPlz) 
                    && string.Equals(this.MandOrt, other.MandOrt) 
                    && string.Equals(this.MandLand, other.MandLand) 
                    && string.Equals(this.MandSteuerNr, other.MandSteuerNr) 
                    && string.Equals(this.MandUstId, other.MandUstId) 
                    && this.SummeAlleZahlungen == other.SummeAlleZahlungen 
                    && this.SummeAlleBarZahlungen == other.SummeAlleBarZahlungen 
                    && string.Equals(this.KasseName, other.KasseName) 
                    && string.Equals(this.KasseStrasse, other.KasseStrasse) 
                    && string.Equals(this.KassePlz, other.KassePlz) 
                    && string.Equals(this.KasseOrt, other.KasseOrt) 
                    && string.Equals(this.KasseLand, other.KasseLand) 
                    && string.Equals(this.KasseUstId, other.KasseUstId) 
                    && string.Equals(this.KasseBrand, other.KasseBrand) 
                    && string.Equals(this.KasseModel, other.KasseModel) 
                    && string.Equals(this.KasseSerienNr, other.KasseSerienNr) 
                    && string.Equals(this.KasseSwBrand, other.KasseSwBrand) 
                    && string.Equals(this.KasseSwVersion, other.KasseSwVersion) 
                    && string.Equals(this.KasseBasisWaehCode, other.KasseBasisWaehCode) 
                    && string.Equals(this.KeineUstZuordnung, other.KeineUstZuordnung) 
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
            return Equals((DsFinVkExportStammdaten)obj);
        }

        /// <summary>
        /// Hashes the same thirty-three properties Equals compares, so equal instances always hash
        /// alike. A property changed after the instance is used as a set member or dictionary key
        /// leaves it under a stale hash.
        /// </summary>
        public override int GetHashCode()
        {
            // Unchecked lets the long multiply-and-XOR chain wrap on overflow instead of throwing
            // in a checked build.
            unchecked
            {
                // Seeded from Mandant, whose byte hash is its value. For Mandant = 3 and Keyfili =
                // 10, the next step gives 3 * 397 ^ 10 = 1197.
                var hashCode = this.Mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Keyfili;
                hashCode = (hashCode * 397) ^ this.Kasse.GetHashCode();
                hashCode = (hashCode * 397) ^ (this.KassenId != null ? this.KassenId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.Erstellungsdatum.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Keykast;
                // Buchungstag and the other DateTime values hash from their ticks, consistent with
                // Equals ignoring Kind.
                hashCode = (hashCode * 397) ^ this.Buchungstag.GetHashCode();
                hashCode = (hashCode * 397) ^ (this.TaxonomieVersion != null ? this.TaxonomieVersion.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.StartId != null ? this.StartId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.EndeId != null ? this.EndeId.GetHashCode() : 0);
                // A null string contributes 0, while an empty string contributes its own string
                // hash, matching Equals treating null and empty as different.
                hashCode = (hashCode * 397) ^ (this.MandName != null ? this.MandName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.MandStrasse != null ? this.MandStrasse.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.MandPlz != null ? this.MandPlz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.MandOrt != null ? this.MandOrt.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.MandLand != null ? this.MandLand.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.MandSteuerNr != null ? this.MandSteuerNr.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.MandUstId != null ? this.MandUstId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.SummeAlleZahlungen.GetHashCode();
                hashCode = (hashCode * 397) ^ this.SummeAlleBarZahlungen.GetHashCode();
                hashCode = (hashCode * 397) ^ (this.KasseName != null ? this.KasseName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseStrasse != null ? this.KasseStrasse.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KassePlz != null ? this.KassePlz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseOrt != null ? this.KasseOrt.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseLand != null ? this.KasseLand.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseUstId != null ? this.KasseUstId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseBrand != null ? this.KasseBrand.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseModel != null ? this.KasseModel.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseSerienNr != null ? this.KasseSerienNr.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseSwBrand != null ? this.KasseSwBrand.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseSwVersion != null ? this.KasseSwVersion.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KasseBasisWaehCode != null ? this.KasseBasisWaehCode.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.KeineUstZuordnung != null ? this.KeineUstZuordnung.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.Anlagedatum.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }
}
