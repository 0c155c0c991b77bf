/*
 * Holds one currency-payment row for the DSFinV-K export: register identifiers, a currency payment
 * type code and its amount. Equality and hashing are by value over all eight properties. This
 * class overrides neither _ErmittleID nor the descriptive properties.
 */
using System;
using System.ComponentModel;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkExportWaehrungen : GlobaleDefinitionen.AbbildungBasis, GlobaleDefinitionen.IAbbildung, IAbbildungBasis, INotifyPropertyChanged, IEquatable<DsFinVkExportWaehrungen>
    {
        public byte Mandant { get; set; }
        public int Keyfili { get; set; }
        public int Kasse { get; set; }
        public string KassenId { get; set; }
        public DateTime Erstellungsdatum { get; set; }
        public int Keykast { get; set; }
        public string ZahlArtWaeh { get; set; }
        public decimal ZahlartBetragWaeh { get; set; }

        /// <summary>
        /// A row is equal only if every identifier, the type code and the amount match. Amounts
        /// compare by decimal value, so 10.0m and 10.00m are equal.
        /// </summary>
        public bool Equals(DsFinVkExportWaehrungen other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Mandant == other.Mandant && Keyfili == other.Keyfili && Kasse == other.Kasse && string.Equals(KassenId, other.KassenId) && Erstellungsdatum.Equals(other.Erstellungsdatum) && Keykast == other.Keykast && string.Equals(ZahlArtWaeh, other.ZahlArtWaeh) && ZahlartBetragWaeh == other.ZahlartBetragWaeh;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkExportWaehrungen)obj);
        }

        /// <summary>
        /// Uses the same 397 multiply-and-XOR combination as the other export rows. Decimal hashing
        /// ignores scale, so the amount hash stays consistent with Equals. A null ZahlArtWaeh
        /// contributes 0.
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
                hashCode = (hashCode * 397) ^ (ZahlArtWaeh != null ? ZahlArtWaeh.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ZahlartBetragWaeh.GetHashCode();
                return hashCode;
            }
        }
    }
}
