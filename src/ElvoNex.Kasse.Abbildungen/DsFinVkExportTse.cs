/*
 * Holds the TSE (signature unit) details for a register in the DSFinV-K export: serial, signature
 * algorithm, time and encoding formats, public key, certificate and its length. Equality and
 * hashing are by value over all data properties, including Id. The persistence ID from _ErmittleID
 * is built from Keykast only, not from Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GDC = GlobaleDefinitionen.Checker;
using GDK = GlobaleDefinitionen.Konstanten;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkExportTse : GlobaleDefinitionen.AbbildungBasis, GlobaleDefinitionen.IAbbildung, IAbbildungBasis, INotifyPropertyChanged, IEquatable<DsFinVkExportTse>
    {
        /// <summary>
        /// The ID key is "id" but the value is Keykast, not the Id property. Two TSE rows with the
        /// same Keykast and different Id share this ID.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
        {
            return ErzeugeID(
                "id", Keykast);
        }

        public byte Mandant { get; set; }
        public int Keyfili { get; set; }
        public int Kasse { get; set; }
        public int Keykast { get; set; }
        public int Id { get; set; }
        public string KassenId { get; set; }
        public DateTime Erstellungsdatum { get; set; }
        public string Serial { get; set; }
        public string SigAlgo { get; set; }
        public string Zeitformat { get; set; }
        public string PdEncoding { get; set; }
        public string PublicKey { get; set; }
        public string Zertifikat { get; set; }
        public int ZertifikatLaenge { get; set; }
        public DateTime Anlagedatum { get; set; }

        /// <summary>
        /// Unlike the transaction row, this comparison starts with Id. Strings compare ordinally
        /// and nulls are equal to each other, so a row with Zertifikat null differs from one with
        /// an empty string.
        /// </summary>
        public bool Equals(DsFinVkExportTse other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Id == other.Id && Mandant == other.Mandant && Keyfili == other.Keyfili && Kasse == other.Kasse && string.Equals(KassenId, other.KassenId) && Erstellungsdatum.Equals(other.Erstellungsdatum) && Keykast == other.Keykast && string.Equals(Serial, other.Serial) && string.Equals(SigAlgo, other.SigAlgo) && string.Equals(Zeitformat, other.Zeitformat) && string.Equals(PdEncoding, other.PdEncoding) && string.Equals(PublicKey, other.PublicKey) && string.Equals(Zertifikat, other.Zertifikat) && ZertifikatLaenge == other.ZertifikatLaenge && Anlagedatum.Equals(other.Anlagedatum);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkExportTse)obj);
        }

        /// <summary>
        /// Seeds the hash with Id, then mixes in each property with (hash * 397) ^ value, wrapping
        /// on overflow. Example: Id 5 and Mandant 1 give (5 * 397) ^ 1 = 1985 ^ 1 = 1984. The
        /// properties match the ones in Equals, so equal rows get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = Id;
                hashCode = (hashCode * 397) ^ Mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ Keyfili;
                hashCode = (hashCode * 397) ^ Kasse.GetHashCode();
                hashCode = (hashCode * 397) ^ (KassenId != null ? KassenId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Erstellungsdatum.GetHashCode();
                hashCode = (hashCode * 397) ^ Keykast;
                hashCode = (hashCode * 397) ^ (Serial != null ? Serial.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (SigAlgo != null ? SigAlgo.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Zeitformat != null ? Zeitformat.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PdEncoding != null ? PdEncoding.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PublicKey != null ? PublicKey.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Zertifikat != null ? Zertifikat.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ZertifikatLaenge.GetHashCode();
                hashCode = (hashCode * 397) ^ Anlagedatum.GetHashCode();
                return hashCode;
            }
        }
    }
}
