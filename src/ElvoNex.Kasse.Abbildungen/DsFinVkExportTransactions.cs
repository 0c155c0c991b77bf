/*
 * Holds one transaction (receipt) row for the DSFinV-K export: identifiers for client, branch and
 * register, receipt data, operator, gross amount, customer address and timestamps. Equality and
 * hashing are by value over every data property, so two separately loaded rows with identical
 * contents compare equal and land in the same hash bucket. The persistence identity from
 * _ErmittleID uses Keykast alone, so two rows can share an ID and still be unequal by value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkExportTransactions : GlobaleDefinitionen.AbbildungBasis, GlobaleDefinitionen.IAbbildung, IAbbildungBasis, INotifyPropertyChanged, IEquatable<DsFinVkExportTransactions>
    {
        /// <summary>
        /// Passes only Keykast to ErzeugeID under the name "id". Rows that differ in any other
        /// property but share Keykast therefore get the same ID here, even though Equals treats
        /// them as different.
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
        public string KassenId { get; set; }
        public DateTime Erstellungsdatum { get; set; }
        public string BonId { get; set; }
        public int BonNummer { get; set; }
        public string BonTyp { get; set; }
        public string BonName { get; set; }
        public string TerminalId { get; set; }
        public string BonStorno { get; set; }
        public DateTime BonStart { get; set; }
        public DateTime BonEnde { get; set; }
        public int BedienerId { get; set; }
        public string BedienerName { get; set; }
        public decimal Bruttoumsatz { get; set; }
        public string KundeName { get; set; }
        public int KundeId { get; set; }
        public string KundeTyp { get; set; }
        public string KundeStrasse { get; set; }
        public string KundePlz { get; set; }
        public string KundeOrt { get; set; }
        public string KundeLand { get; set; }
        public string KundeUstId { get; set; }
        public string BonNotiz { get; set; }
        public DateTime Anlagedatum { get; set; }

        /// <summary>
        /// These three overrides return string.Empty for every instance, so they never tell rows
        /// apart; use Equals or the ID for that.
        /// </summary>
        public override IComparable Kennzeichen => string.Empty;
        public override object Schluessel => string.Empty;
        public override string Bezeichnung => string.Empty;

        /// <summary>
        /// Compares every data property, including Bruttoumsatz and the three DateTime values.
        /// string.Equals is ordinal and case-sensitive, and two nulls count as equal.
        /// DateTime.Equals compares ticks only, so a Utc and a Local value with the same ticks are
        /// equal. Decimal == compares values, so 12.5m equals 12.50m. A property added to the class
        /// must be added here and in GetHashCode, or equal rows may hash differently.
        /// </summary>
        public bool Equals(DsFinVkExportTransactions other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Mandant == other.Mandant && Keyfili == other.Keyfili && Kasse == other.Kasse && string.Equals(KassenId, other.KassenId) && Erstellungsdatum.Equals(other.Erstellungsdatum) && Keykast == other.Keykast && string.Equals(BonId, other.BonId) && BonNummer == other.BonNummer && string.Equals(BonTyp, other.BonTyp) && string.Equals(BonName, other.BonName) && string.Equals(TerminalId, other.TerminalId) && string.Equals(BonStorno, other.BonStorno) && BonStart.Equals(other.BonStart) && BonEnde.Equals(other.BonEnde) && BedienerId == other.BedienerId && string.Equals(BedienerName, other.BedienerName) && Bruttoumsatz == other.Bruttoumsatz && string.Equals(KundeName, other.KundeName) && KundeId == other.KundeId && string.Equals(KundeTyp, other.KundeTyp) && string.Equals(KundeStrasse, other.KundeStrasse) && string.Equals(KundePlz, other.KundePlz) && string.Equals(KundeOrt, other.KundeOrt) && string.Equals(KundeLand, other.KundeLand) && string.Equals(KundeUstId, other.KundeUstId) && string.Equals(BonNotiz, other.BonNotiz) && Anlagedatum.Equals(other.Anlagedatum);
        }

        /// <summary>
        /// The exact GetType check means an instance of a derived class is never equal to a base
        /// instance, even with identical properties.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkExportTransactions)obj);
        }

        /// <summary>
        /// Folds each property into the hash with multiply-by-397 then XOR; unchecked lets the
        /// multiplication wrap instead of throwing on overflow. Example: Mandant 1 gives 1, then (1
        /// * 397) ^ Keyfili 2 = 399. Null strings contribute 0. All properties are settable, so
        /// changing one after the row is stored in a HashSet or used as a dictionary key makes it
        /// unfindable there.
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
                hashCode = (hashCode * 397) ^ (BonId != null ? BonId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ BonNummer.GetHashCode();
                hashCode = (hashCode * 397) ^ (BonTyp != null ? BonTyp.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (BonName != null ? BonName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TerminalId != null ? TerminalId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (BonStorno != null ? BonStorno.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ BonStart.GetHashCode();
                hashCode = (hashCode * 397) ^ BonEnde.GetHashCode();
                hashCode = (hashCode * 397) ^ BedienerId;
                hashCode = (hashCode * 397) ^ (BedienerName != null ? BedienerName.GetHashCode() : 0);
                // Decimal.GetHashCode returns the same value for equal decimals of different
                // scale, which keeps this consistent with the == used in Equals.
                hashCode = (hashCode * 397) ^ Bruttoumsatz.GetHashCode();
                hashCode = (hashCode * 397) ^ (KundeName != null ? KundeName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ KundeId;
                hashCode = (hashCode * 397) ^ (KundeTyp != null ? KundeTyp.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (KundeStrasse != null ? KundeStrasse.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (KundePlz != null ? KundePlz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (KundeOrt != null ? KundeOrt.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (KundeLand != null ? KundeLand.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (KundeUstId != null ? KundeUstId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (BonNotiz != null ? BonNotiz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Anlagedatum.GetHashCode();
                return hashCode;
            }
        }
    }
}
