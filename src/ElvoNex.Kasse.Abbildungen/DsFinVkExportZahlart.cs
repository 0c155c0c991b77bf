/*
 * Holds one payment-type row for the DSFinV-K export: register identifiers, payment type, payment
 * name and amount. Equality and hashing are by value over all nine properties, with ordinal string
 * comparison.
 */
using System;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkExportZahlart : GlobaleDefinitionen.AbbildungBasis, GlobaleDefinitionen.IAbbildung, IAbbildungBasis, System.ComponentModel.INotifyPropertyChanged, IEquatable<DsFinVkExportZahlart>
    {
        public byte Mandant { get; set; }
        public int Keyfili { get; set; }
        public int Kasse { get; set; }
        public string KassenId { get; set; }
        public DateTime Erstellungsdatum { get; set; }
        public int Keykast { get; set; }
        public string ZahlartTyp { get; set; }
        public string ZahlartName { get; set; }
        public decimal ZahlartBetrag { get; set; }

        /// <summary>
        /// ZahlartTyp and ZahlartName must both match, case-sensitively. Two rows with the same
        /// type but a different name are different rows.
        /// </summary>
        public bool Equals(DsFinVkExportZahlart other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Mandant == other.Mandant && Keyfili == other.Keyfili && Kasse == other.Kasse && string.Equals(KassenId, other.KassenId) && Erstellungsdatum.Equals(other.Erstellungsdatum) && Keykast == other.Keykast && string.Equals(ZahlartTyp, other.ZahlartTyp) && string.Equals(ZahlartName, other.ZahlartName) && ZahlartBetrag == other.ZahlartBetrag;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkExportZahlart)obj);
        }

        /// <summary>
        /// Combines all properties in declaration order with (hash * 397) ^ value in unchecked
        /// arithmetic, so overflow wraps. Null strings add 0, so a null name and an empty name
        /// still differ through the string hash of "".
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = Mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ Keyfili;
                hashCode = (hashCode * 397) ^ Kasse.GetHashCode();
                hashCode = (hashCode * 397) ^ (KassenId != null ? KassenId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Erstellungsdatum.GetHashCode();
                hashCode = (hashCode * 397) ^ Keykast;
                hashCode = (hashCode * 397) ^ (ZahlartTyp != null ? ZahlartTyp.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ZahlartName != null ? ZahlartName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ZahlartBetrag.GetHashCode();
                return hashCode;
            }
        }
    }
}
