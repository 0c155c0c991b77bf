/*
 * Holds one reference row for the DSFinV-K export, linking a receipt position (BonNr, BonPos,
 * LfdNr) on a register to another record by type, name, date text, register ID, Z number and
 * receipt ID. Equality and hashing are by value over all data properties. This class does not
 * override _ErmittleID.
 */
using System;
using System.ComponentModel;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkReferences : GlobaleDefinitionen.AbbildungBasis, GlobaleDefinitionen.IAbbildung, IAbbildungBasis, INotifyPropertyChanged, IEquatable<DsFinVkReferences>
    {
        public byte Mandant { get; set; }
        public int Keyfili { get; set; }
        public int Kasse { get; set; }
        public int Keykast { get; set; }
        public string KassenId { get; set; }
        public DateTime Erstellungsdatum { get; set; }
        public string BonNr { get; set; }
        public int BonPos { get; set; }
        public int LfdNr { get; set; }
        public string RefTyp { get; set; }
        public string RefName { get; set; }
        public string RefDatum { get; set; }
        public string RefZKasseId { get; set; }
        public int RefZNr { get; set; }
        public string RefBonId { get; set; }
        public DateTime RefAnlagedatum { get; set; }

        /// <summary>
        /// LfdNr is compared along with BonNr and BonPos, so several references on the same
        /// position stay distinct when their running numbers differ. RefDatum is compared as text
        /// and RefAnlagedatum by ticks.
        /// </summary>
        public bool Equals(DsFinVkReferences other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Mandant == other.Mandant && Keyfili == other.Keyfili && Kasse == other.Kasse && Keykast == other.Keykast && string.Equals(KassenId, other.KassenId) && Erstellungsdatum.Equals(other.Erstellungsdatum) && string.Equals(BonNr, other.BonNr) && BonPos == other.BonPos && LfdNr == other.LfdNr && string.Equals(RefTyp, other.RefTyp) && string.Equals(RefName, other.RefName) && string.Equals(RefDatum, other.RefDatum) && string.Equals(RefZKasseId, other.RefZKasseId) && RefZNr == other.RefZNr && string.Equals(RefBonId, other.RefBonId) && RefAnlagedatum.Equals(other.RefAnlagedatum);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkReferences)obj);
        }

        /// <summary>
        /// Unlike the other export rows, Kasse is XORed in directly as an int rather than through
        /// GetHashCode; for an int both give the same value, so the result is unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Example: Mandant 2 gives 2, then (2 * 397) ^ Keyfili 1 = 794 ^ 1 = 795. Each
                // later property is folded in the same way, with wrap-around on overflow.
                int hashCode = Mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ Keyfili;
                hashCode = (hashCode * 397) ^ Kasse;
                hashCode = (hashCode * 397) ^ Keykast;
                hashCode = (hashCode * 397) ^ (KassenId != null ? KassenId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Erstellungsdatum.GetHashCode();
                hashCode = (hashCode * 397) ^ (BonNr != null ? BonNr.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ BonPos;
                hashCode = (hashCode * 397) ^ LfdNr;
                hashCode = (hashCode * 397) ^ (RefTyp != null ? RefTyp.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RefName != null ? RefName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RefDatum != null ? RefDatum.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RefZKasseId != null ? RefZKasseId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ RefZNr;
                hashCode = (hashCode * 397) ^ (RefBonId != null ? RefBonId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ RefAnlagedatum.GetHashCode();
                return hashCode;
            }
        }
    }
}
