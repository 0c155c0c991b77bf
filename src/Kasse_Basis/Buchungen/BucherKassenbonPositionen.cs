/*
 * Books the positions of a till receipt by running stored-procedure executors on each position in
 * list order, and gathers their booking errors into one FehlerObjekt. For each position a
 * BuchungsparameterKassenbonPosition wrapper is built once and given to every executor in that
 * pass. A first position executor always runs. The Imda insert executor then runs either before a
 * second position executor, when kabp_fehler is 3, or after it, when that executor reports errors.
 * All three executors are readonly fields set once by the constructor and shared by every call to
 * Buche.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Kasse;
using ElvoNex.Kasse.Buchungen.Positionen;

namespace ElvoNex.Kasse
{
    public class BucherKassenbonPositionen : IBucherKassenbonPositionen
    {
        /// <summary>
        /// Runs first for every position, and its errors are always added to the result.
        /// </summary>
        private readonly ISpAusfuehrerKassenbonPositionBasis _SpAusfuehrerKabp;
        /// <summary>
        /// Runs last for every position. Its errors are not added to the result; they only decide
        /// whether the Imda insert follows.
        /// </summary>
        private readonly ISpAusfuehrerKassenbonPositionBasis _SpAusfuehrerKassenbonPosition;
        private readonly ISpAusfuehrerInsertImda _SpAusfuehrerInsertImda;


        /// <summary>
        /// Supplies the default executor implementations. The overload below takes any other
        /// implementations.
        /// </summary>
        public BucherKassenbonPositionen()
            : this(new SpAusfuehrerKassenbonInsertKlbp(),
                   new SpAusfuehrerKassenbonPosition(),
                   new SpAusfuehrerInsertImda())
        {
        }

        public BucherKassenbonPositionen
            (ISpAusfuehrerKassenbonPositionBasis spAusfuehrerKabp,
             ISpAusfuehrerKassenbonPositionBasis spAusfuehrerKassenbonPosition,
             ISpAusfuehrerInsertImda spAusfuehrerInsertImda)
        {
            _SpAusfuehrerKabp = spAusfuehrerKabp;
            _SpAusfuehrerKassenbonPosition = spAusfuehrerKassenbonPosition;
            _SpAusfuehrerInsertImda = spAusfuehrerInsertImda;
        }

        /// <summary>
        /// An empty list returns an empty FehlerObjekt. Each position gets at most one Imda insert:
        /// before the second executor when kabp_fehler is 3, and otherwise only after that executor
        /// reports errors.
        /// </summary>
        public FehlerObjekt Buche(ServerParameter serverParameter, IList<Kabp> positionen)
        {
            var fehler = new FehlerObjekt();

            foreach (var position in positionen)
            {
                var buchungsparameter = _ErstelleBuchungsparameter(position);
                var fehlerAbk = _SpAusfuehrerKabp.Execute(serverParameter, buchungsparameter);
                fehler.AddRange(fehlerAbk.Buchungsfehler);
                // A null kabp_fehler fails this test but passes the "!= 3" test below, so it is
                // handled like any other value that is not 3.
                if (position.kabp_fehler == 3 && position.kabp_fehler != null)
                {
                    var fehlerImda = _SpAusfuehrerInsertImda.Execute(serverParameter, buchungsparameter);
                    fehler.AddRange(fehlerImda.Buchungsfehler);
                }

                var fehlerKabp = _SpAusfuehrerKassenbonPosition.Execute(serverParameter, buchungsparameter);


                // Example: a position with kabp_fehler 3 was already written above, so it is
                // skipped here. A position with kabp_fehler 0 or null is written only if
                // fehlerKabp has errors.
                if (fehlerKabp.Buchungsfehler.HatFehler() && position.kabp_fehler != 3)
                {
                    var fehlerImda = _SpAusfuehrerInsertImda.Execute(serverParameter, buchungsparameter);
                    fehler.AddRange(fehlerImda.Buchungsfehler);
                }
            }
            return fehler;
        }

        private BuchungsparameterKassenbonPosition _ErstelleBuchungsparameter(Kabp position)
        {
            return new BuchungsparameterKassenbonPosition
            {
                Position = position
            };
        }
    }


    /// <summary>
    /// Equality and the hash code depend only on Position, so two wrappers around equal positions
    /// count as the same parameter.
    /// </summary>
    public class BuchungsparameterKassenbonPosition : IBuchungsparameter
    {
        public Kabp Position { get; set; }

        protected bool Equals(BuchungsparameterKassenbonPosition other)
        {
            return Equals(Position, other.Position);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime types must match, so an instance of a subclass never equals an
            // instance of this class.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterKassenbonPosition) obj);
        }

        public override int GetHashCode()
        {
            // This matches Equals: a null Position hashes to 0, and otherwise the hash comes from
            // Kabp's own hash code.
            return Position != null
                       ? Position.GetHashCode()
                       : 0;
        }
    }
}
