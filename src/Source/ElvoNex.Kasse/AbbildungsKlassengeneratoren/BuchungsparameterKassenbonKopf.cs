/*
 * Writes a Kabk through two stored-procedure executors in a fixed order. BucherKassenbonKopf wraps
 * the Kabk in a BuchungsparameterKassenbonKopf. It passes the same holder to the Klbk executor and
 * then to the main head executor, and merges the Buchungsfehler of both into one FehlerObjekt.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using ElvoNex.Tools;
using GlobaleDefinitionen.Kasse;

namespace ElvoNex.Kasse
{
    public class BuchungsparameterKassenbonKopf : IBuchungsparameter
    {
        public Kabk Kopf { get; set; }

        /// <summary>
        /// Equal when both Kopf values are equal under Kabk's Equals or both are null;
        /// Equals(object) below screens out null and other types before calling it.
        /// </summary>
        protected bool Equals(BuchungsparameterKassenbonKopf other)
        {
            return Equals(Kopf, other.Kopf);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != GetType())
                return false;
            return Equals((BuchungsparameterKassenbonKopf) obj);
        }

        public override int GetHashCode()
        {
            // A null Kopf hashes to 0, consistent with two null Kopf values comparing equal.
            return Kopf?.GetHashCode() ?? 0;
        }
    }
    
    public class BucherKassenbonKopf : IBucherKassenbonKopf
    {
        private readonly ISpAusfuehrerKassenbonKopfBasis _SpAusfuehrerKlbk;
        private readonly ISpAusfuehrerKassenbonKopfBasis _SpAusfuehrerKassenbonKopf;

        /// <summary>
        /// Default wiring puts the Klbk insert executor first and the head executor second, and
        /// Buche runs them in that order.
        /// </summary>
        public BucherKassenbonKopf() : this(
            new SpAusfuehrerKassenbonInsertKlbk(),
            new SpAusfuehrerKassenbonKopf()
        ) { }

        public BucherKassenbonKopf(
            ISpAusfuehrerKassenbonKopfBasis spAusfuehrerKlbk,
            ISpAusfuehrerKassenbonKopfBasis spAusfuehrerKassenbonKopf
        ) {
            _SpAusfuehrerKlbk = spAusfuehrerKlbk;
            _SpAusfuehrerKassenbonKopf = spAusfuehrerKassenbonKopf;
        }

        public FehlerObjekt Buche(
            ServerParameter serverParameter,
            Kabk kopf
        ) {
            var ergebnis = new FehlerObjekt();

            var buchungsparameter = _ErstelleBuchungsparameter(kopf);
            // The Klbk executor runs first, and the second executor runs regardless of any errors
            // reported by the first.
            ergebnis.AddRange(_SpAusfuehrerKlbk.Execute(serverParameter, buchungsparameter).Buchungsfehler);
            ergebnis.AddRange(_SpAusfuehrerKassenbonKopf.Execute(serverParameter, buchungsparameter).Buchungsfehler);

            return ergebnis;
        }

        private BuchungsparameterKassenbonKopf _ErstelleBuchungsparameter(Kabk kopf)
        {
            return new BuchungsparameterKassenbonKopf() { Kopf = kopf };
        }
    }
}
