/*
 * Holds the header record of one register closing: register id, creation string and closing
 * number, booking day, taxonomy version, start and end ids, the tenant's name and address, tax
 * numbers, and the totals of all payments and of cash payments. Equals and GetHashCode take all
 * sixteen properties into account, so two records are interchangeable as keys exactly when every
 * field matches.
 */
namespace ElvoNex.Kasse.Abbildungen
{
    using System;

    public class DsFinVkCashpointclosingCsv : IEquatable<DsFinVkCashpointclosingCsv>
    {
        public string ZKasseId { get; set; }

        public string ZErstellung { get; set; }

        public int ZNr { get; set; }

        public string Buchungstag { get; set; }

        public string TaxonomieVersion { get; set; }

        public string StartId { get; set; }

        public string EndId { get; set; }

        public string Mandantenname { get; set; }

        public string Mandantenstrasse { get; set; }

        public string Mandantenplatz { get; set; }

        public string Mandantenort { get; set; }

        public string Mandantenland { get; set; }

        public string SteuerNummer { get; set; }

        public string UstId { get; set; }

        public decimal SummeAlleZahlungen { get; set; }

        public decimal SummeAlleBarzahlungen { get; set; }

        /// <summary>
        /// Compares all sixteen properties: strings ordinally with null equal to null, and the two
        /// totals by decimal value. The order of the checks has no effect on the result.
        /// </summary>
        public bool Equals(DsFinVkCashpointclosingCsv other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(this.ZKasseId, other.ZKasseId) && string.Equals(this.ZErstellung, other.ZErstellung) && this.ZNr == other.ZNr && string.Equals(this.Buchungstag, other.Buchungstag) && string.Equals(this.TaxonomieVersion, other.TaxonomieVersion) && string.Equals(this.StartId, other.StartId) && string.Equals(this.EndId, other.EndId) && string.Equals(this.Mandantenname, other.Mandantenname) && string.Equals(this.Mandantenstrasse, other.Mandantenstrasse) && string.Equals(this.Mandantenplatz, other.Mandantenplatz) && string.Equals(this.Mandantenort, other.Mandantenort) && string.Equals(this.Mandantenland, other.Mandantenland) && string.Equals(this.UstId, other.UstId) && string.Equals(this.SteuerNummer, other.SteuerNummer) && this.SummeAlleZahlungen == other.SummeAlleZahlungen && this.SummeAlleBarzahlungen == other.SummeAlleBarzahlungen;
        }

        /// <summary>
        /// Returns false for any object whose runtime type differs, including subclasses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return this.Equals((DsFinVkCashpointclosingCsv)obj);
        }

        /// <summary>
        /// Folds every field into the hash with multiply-by-397 and XOR, using 0 for null strings;
        /// unchecked lets large intermediate products wrap instead of throwing. Equal objects
        /// therefore get equal hashes, because the same fields feed both.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = this.ZKasseId != null ? this.ZKasseId.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (this.ZErstellung != null ? this.ZErstellung.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.ZNr;
                hashCode = (hashCode * 397) ^ (this.Buchungstag != null ? this.Buchungstag.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.TaxonomieVersion != null ? this.TaxonomieVersion.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.StartId != null ? this.StartId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.EndId != null ? this.EndId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Mandantenname != null ? this.Mandantenname.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Mandantenstrasse != null ? this.Mandantenstrasse.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Mandantenplatz != null ? this.Mandantenplatz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Mandantenort != null ? this.Mandantenort.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Mandantenland != null ? this.Mandantenland.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.UstId != null ? this.UstId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.SteuerNummer != null ? this.SteuerNummer.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.SummeAlleZahlungen.GetHashCode();
                hashCode = (hashCode * 397) ^ this.SummeAlleBarzahlungen.GetHashCode();
                return hashCode;
            }
        }
    }
}
