/*
 * Holds one row of line data for the CSV export, with value equality over all 21 properties. The
 * typed Equals compares strings with string.Equals, which is ordinal and case-sensitive and treats
 * two nulls as equal, and compares the numbers with ==. GetHashCode folds the same 21 properties
 * in the same order, so equal rows hash alike. Every property is settable and feeds the hash, so a
 * row must not be changed while it is a key in a hash set or dictionary.
 */
using System;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkLinesCsv: IEquatable<DsFinVkLinesCsv>
    {
        public string ZKasseId { get; set; }

        public string ZErstellung { get; set; }

        public int ZNr { get; set; }

        public string BonId { get; set; }

        public string PosZeile { get; set; }

        public string GutscheinNr { get; set; }

        public string Artikeltext { get; set; }

        public string PosTerminalId { get; set; }

        public string GvTyp { get; set; }

        public string GvName { get; set; }

        public string InHaus { get; set; }

        public string PStorno { get; set; }

        public int AgenturId { get; set; }

        public string ArtNr { get; set; }

        public string Gtin { get; set; }

        public string WarengrId { get; set; }

        public string Warengr { get; set; }

        public int Menge { get; set; }

        public int Faktor { get; set; }

        public string Einheit { get; set; }

        /// <summary>
        /// Compared with decimal ==, so 1.0 and 1.00 count as equal; decimal hashing gives equal
        /// values the same hash.
        /// </summary>
        public decimal StkBr { get; set; }

        /// <summary>
        /// Null gives false and the same reference gives true; otherwise every property must match,
        /// and the first mismatch ends the comparison.
        /// </summary>
        public bool Equals(DsFinVkLinesCsv other)
        {
            if (ReferenceEquals(null, other))
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return string.Equals(ZKasseId, other.ZKasseId) && string.Equals(ZErstellung, other.ZErstellung) && ZNr == other.ZNr && string.Equals(BonId, other.BonId) && string.Equals(PosZeile, other.PosZeile) && string.Equals(GutscheinNr, other.GutscheinNr) && string.Equals(Artikeltext, other.Artikeltext) && string.Equals(PosTerminalId, other.PosTerminalId) && string.Equals(GvTyp, other.GvTyp) && string.Equals(GvName, other.GvName) && string.Equals(InHaus, other.InHaus) && string.Equals(PStorno, other.PStorno) && AgenturId == other.AgenturId && string.Equals(ArtNr, other.ArtNr) && string.Equals(Gtin, other.Gtin) && string.Equals(WarengrId, other.WarengrId) && string.Equals(Warengr, other.Warengr) && Menge == other.Menge && Faktor == other.Faktor && string.Equals(Einheit, other.Einheit) && StkBr == other.StkBr;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Requires the exact same runtime type, so through this overload a derived instance
            // never equals a base instance.
            if (obj.GetType() != GetType())
                return false;

            return Equals((DsFinVkLinesCsv)obj);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the repeated multiply by 397 wrap around on overflow instead of
            // throwing in checked builds.
            unchecked
            {
                // Null strings contribute 0. Example: with ZKasseId null and ZErstellung hashing
                // to h, the value after the second step is (0*397) ^ h = h.
                var hashCode = (ZKasseId != null ? ZKasseId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ZErstellung != null ? ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ZNr;
                hashCode = (hashCode*397) ^ (BonId != null ? BonId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (PosZeile != null ? PosZeile.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (GutscheinNr != null ? GutscheinNr.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Artikeltext != null ? Artikeltext.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (PosTerminalId != null ? PosTerminalId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (GvTyp != null ? GvTyp.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (GvName != null ? GvName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (InHaus != null ? InHaus.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (PStorno != null ? PStorno.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ AgenturId;
                hashCode = (hashCode*397) ^ (ArtNr != null ? ArtNr.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Gtin != null ? Gtin.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (WarengrId != null ? WarengrId.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Warengr != null ? Warengr.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ Menge;
                hashCode = (hashCode*397) ^ Faktor;
                hashCode = (hashCode*397) ^ (Einheit != null ? Einheit.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ StkBr.GetHashCode();
                return hashCode;
            }
        }
    }
}
