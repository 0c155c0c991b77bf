/*
 * Maps a record holding only the Mandant byte, which serves as the identity passed to ErzeugeID
 * and as the sole basis of equality and hashing, so instances with the same Mandant compare equal
 * and hash alike.
 */
namespace ElvoNex.Kasse.Abbildungen
{
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Diese Klasse stellt den OLAP-Cube "DsFinVK Export Leer" dar.
	/// </summary>
	public class DsFinVkExportLeer : global::GlobaleDefinitionen.AbbildungBasis, 
        global::GlobaleDefinitionen.IAbbildung, global::GlobaleDefinitionen.Interfaces.IAbbildungBasis, 
        System.ComponentModel.INotifyPropertyChanged, IEquatable<DsFinVkExportLeer> {
		
		#region Konstruktor

		/// <summary>
		/// Erzeugt ein ID-Dictionary zur Identifikation der Instanz
		/// </summary>
		/// <returns>Dictionary mit Spalten-Wert Paaren</returns>
		protected override System.Collections.Generic.Dictionary<string, object>_ErmittleID() 
        {
			// The identity dictionary depends on Mandant alone, so changing Mandant changes the
			// identity this instance reports.
			return this.ErzeugeID(this.Mandant);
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

		#endregion

        #region Vergleichsoperationen

        public bool Equals(DsFinVkExportLeer other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Only Mandant is compared, matching GetHashCode so equal instances always hash alike.
            return this.Mandant == other.Mandant;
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
            // An exact runtime type match is required, so a derived-type instance never equals
            // this type even with the same Mandant.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((DsFinVkExportLeer)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A byte hashes to its own value, so Mandant 5 yields hash code 5.
                return this.Mandant.GetHashCode();
            }
        }

        #endregion
    }
}
