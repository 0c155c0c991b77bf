/*
 * Holds one TSE transaction row of the DSFinV-K export as a record built on AbbildungBasis, with
 * plain auto-properties for the register, receipt and TSE signature data. For the base class, its
 * identity is built from Keykast alone under the key "id". Kennzeichen, Schluessel and Bezeichnung
 * cannot be read on this type. Equality and hashing both work on the same property values, so
 * instances can serve as dictionary keys only while those properties stay unchanged after
 * insertion.
 */
#region using

using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

#endregion

namespace ElvoNex.Kasse.Abbildungen
{
    /// <summary>
    /// DSFinV-K-Export (TSE)
    /// </summary>
    public class DsFinVkExportTransaktionenTse : AbbildungBasis, IEquatable<DsFinVkExportTransaktionenTse>

    {
        /// <summary>
        /// The key is built from Keykast only, so Mandant, Keyfili and Kasse play no part in the
        /// identity handed to the base class.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID() =>
            ErzeugeID(
                "id", Keykast);
        

        public byte Mandant { get; set; }
        public int Keyfili { get; set; }
        public int Kasse { get; set; }
        public int Keykast { get; set; }
        public string KassenId { get; set; }
        public DateTime Erstellungsdatum { get; set; }
        public string BonId { get; set; }
        public string BonNr { get; set; }
        public int LfdNr { get; set; }
        public int TseId { get; set; }
        public int TseTaNr { get; set; }
        public DateTime TseStart { get; set; }
        public DateTime TseEnde { get; set; }
        public string TseVorgangsart { get; set; }
        public int TseSigZ { get; set; }
        public string TseSig { get; set; }
        public string TseFehler { get; set; }
        public string TseVorgangsdaten { get; set; }
        public DateTime Anlagedatum { get; set; }

        /// <summary>
        /// Kennzeichen, Schluessel and Bezeichnung all throw NotSupportedException, so any caller
        /// reading them on this type fails at run time.
        /// </summary>
        public override IComparable Kennzeichen
        {
            get { throw new NotSupportedException(); }
        }

        public override object Schluessel
        {
            get { throw new NotSupportedException(); }
        }

        public override string Bezeichnung
        {
            get { throw new NotSupportedException(); }
        }

        #region IEquatable .. Implementierung

        /// <summary>
        /// Compares every property except TseSigZ and TseSig, so two rows that differ only in
        /// signature counter or signature text count as equal; strings compare ordinally, with null
        /// equal to null.
        /// </summary>
        public bool Equals(DsFinVkExportTransaktionenTse other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Mandant == other.Mandant && Keyfili == other.Keyfili && Kasse == other.Kasse && string.Equals(KassenId, other.KassenId) && Erstellungsdatum.Equals(other.Erstellungsdatum) && Keykast == other.Keykast && string.Equals(BonId, other.BonId) && string.Equals(BonNr, other.BonNr) && LfdNr == other.LfdNr && TseId == other.TseId && TseTaNr == other.TseTaNr && TseStart.Equals(other.TseStart) && TseEnde.Equals(other.TseEnde) && string.Equals(TseVorgangsart, other.TseVorgangsart) && string.Equals(TseFehler, other.TseFehler) && string.Equals(TseVorgangsdaten, other.TseVorgangsdaten) && Anlagedatum.Equals(other.Anlagedatum);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact-type check means an instance of a derived class is never equal to an
            // instance of this class, even when every compared property matches.
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkExportTransaktionenTse) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Folds each field in with multiply-by-397 and XOR inside unchecked, so overflow
                // wraps instead of throwing; for example, Mandant 1 gives 1, then Keyfili 2 gives
                // 1*397 ^ 2 = 399. TseSigZ and TseSig are left out here as in Equals, so rows that
                // are equal get equal hashes.
                var hashCode = Mandant.GetHashCode();
                hashCode = (hashCode*397) ^ Keyfili;
                hashCode = (hashCode*397) ^ Kasse.GetHashCode();
                hashCode = (hashCode*397) ^ (KassenId != null ? KassenId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ Erstellungsdatum.GetHashCode();
                hashCode = (hashCode*397) ^ Keykast;
                hashCode = (hashCode*397) ^ (KassenId != null ? KassenId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (BonId != null ? BonId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (BonNr != null ? BonNr.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ LfdNr;
                hashCode = (hashCode*397) ^ TseId;
                hashCode = (hashCode*397) ^ TseTaNr;
                hashCode = (hashCode*397) ^ TseStart.GetHashCode();
                hashCode = (hashCode*397) ^ TseEnde.GetHashCode();
                hashCode = (hashCode*397) ^ (TseVorgangsart != null ? TseVorgangsart.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (TseFehler != null ? TseFehler.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (TseVorgangsdaten != null ? TseVorgangsdaten.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ Anlagedatum.GetHashCode();
                return hashCode;
            }
        }
        #endregion
    }
}
