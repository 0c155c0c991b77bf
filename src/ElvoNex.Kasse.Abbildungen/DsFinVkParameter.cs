/*
 * Carries the settings for one DSFinV-K export run: server parameters, client, branch key and
 * number, register, date range, target path, decimal separator and a lower bound on Keykast.
 * ToString gives a readable summary for logging. Equality and hashing cover every property, so two
 * parameter sets are equal only if the server parameters are equal too.
 */
using System;
using Globals = GlobaleDefinitionen.Globals;
using GDK = GlobaleDefinitionen.Konstanten;
using GlobaleDefinitionen.Checker;

namespace ElvoNex.Kasse.Abbildungen
{
    public class DsFinVkParameter : IDsFinVkParameter, IEquatable<DsFinVkParameter>
    {
        public GlobaleDefinitionen.ServerParameter ServerParameter { get; set; }
        public byte Mandant { get; set; }
        public int KeyFili { get; set; }
        public decimal Filiale { get; set; }
        public byte Kasse { get; set; }
        public DateTime DatumVon { get; set; }
        public DateTime DatumBis { get; set; }
        public string Pfad { get; set; }
        public string DezimalTrennzeichen { get; set; }
        public int GroesserGleichKeyKast { get; set; }

        /// <summary>
        /// Leaves out ServerParameter and GroesserGleichKeyKast, so two parameter sets that differ
        /// only there print the same text.
        /// </summary>
        public override string ToString()
        {
            return $"Mandant {Mandant}, KeyFili {KeyFili}, Filiale {Filiale}, Kasse {Kasse}, Von {DatumVon}, Bis {DatumBis}, Pfad {Pfad}, Dezimal {DezimalTrennzeichen}";
        }

        public bool Equals(DsFinVkParameter other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // The static Equals(ServerParameter, other.ServerParameter) returns true when both are
            // null, false when only one is, and otherwise defers to ServerParameter's own Equals.
            // DatumVon and DatumBis compare by ticks, so a time-of-day part makes otherwise
            // identical ranges unequal.
            return Equals(ServerParameter, other.ServerParameter) && Mandant == other.Mandant && KeyFili == other.KeyFili && Filiale == other.Filiale && Kasse == other.Kasse && DatumVon.Equals(other.DatumVon) && DatumBis.Equals(other.DatumBis) && string.Equals(Pfad, other.Pfad) && string.Equals(DezimalTrennzeichen, other.DezimalTrennzeichen) && GroesserGleichKeyKast == other.GroesserGleichKeyKast;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DsFinVkParameter)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Seeds with the ServerParameter hash (0 if null), so this hash agrees with Equals
                // only as far as ServerParameter's own GetHashCode agrees with its Equals. Filiale
                // is decimal and hashes the same for 3m and 3.0m.
                int hashCode = ServerParameter != null ? ServerParameter.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ Mandant.GetHashCode();
                hashCode = (hashCode * 397) ^ KeyFili;
                hashCode = (hashCode * 397) ^ Filiale.GetHashCode();
                hashCode = (hashCode * 397) ^ Kasse.GetHashCode();
                hashCode = (hashCode * 397) ^ DatumVon.GetHashCode();
                hashCode = (hashCode * 397) ^ DatumBis.GetHashCode();
                hashCode = (hashCode * 397) ^ (Pfad != null ? Pfad.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (DezimalTrennzeichen != null ? DezimalTrennzeichen.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ GroesserGleichKeyKast;
                return hashCode;
            }
        }
    }
}
