/*
 * Writes a Kast object to the database by running two stored procedures with the same parameter
 * set. BucherKassenStart wraps the Kast in a BuchungsparameterKassenStart. By default it hands
 * this first to the executor for dbo.SWR_Insert_klst and then to the one for dbo.Sp_ImpKassStart,
 * collecting the Buchungsfehler of both. The two executors share SpAusfuehrerKassenStartBasis,
 * which builds the parameters. Each subclass sets only the procedure name and the Kuerzel prefix
 * used in every parameter name.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using ElvoNex.Tools;
using GlobaleDefinitionen.Kasse;
using System;
using System.Data;

namespace ElvoNex.Kasse
{
    /// <summary>
    /// Parameter holder for one Kast; two holders are equal when their Kassenstart objects are
    /// equal under Kast's Equals, or when both are null.
    /// </summary>
    public class BuchungsparameterKassenStart : IBuchungsparameter, IEquatable<BuchungsparameterKassenStart>
    {
        public Kast Kassenstart { get; set; }

        public bool Equals(BuchungsparameterKassenStart other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;

            // Static object.Equals handles a null Kassenstart on either side before calling Kast's
            // Equals.
            return Equals(Kassenstart, other.Kassenstart);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != GetType())
                return false;
            return Equals((BuchungsparameterKassenStart) obj);
        }

        public override int GetHashCode()
        {
            // A null Kassenstart hashes to 0, consistent with Equals treating two null values as
            // equal.
            return Kassenstart?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// Uses static object.Equals rather than ==, which would call this operator again;
        /// object.Equals checks reference and null first, then calls the overridden Equals.
        /// </summary>
        public static bool operator ==(BuchungsparameterKassenStart left, BuchungsparameterKassenStart right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterKassenStart left, BuchungsparameterKassenStart right)
        {
            return !Equals(left, right);
        }
    }

    public abstract class SpAusfuehrerKassenStartBasis : SpAusfuehrer<BuchungsparameterKassenStart, Buchungsergebnis>, ISpAusfuehrerKassenStartBasis
    {
        protected string Kuerzel;

        protected SpAusfuehrerKassenStartBasis(IAbfragenAusfuehrer ausfuehrer) : base(ausfuehrer)
        {
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, BuchungsparameterKassenStart buchungsparameter) =>
            new IDataParameter[]
            {
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_mandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_key_fili", buchungsparameter.Kassenstart.kast_key_fili),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_kasse", buchungsparameter.Kassenstart.kast_kasse),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_key_kast", buchungsparameter.Kassenstart.kast_key_kast),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_datum_ab", buchungsparameter.Kassenstart.kast_datum_ab),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_datum_bis", buchungsparameter.Kassenstart.kast_datum_bis),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_bonnr", buchungsparameter.Kassenstart.kast_bonnr),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_editor", buchungsparameter.Kassenstart.kast_editor),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_editdat", buchungsparameter.Kassenstart.kast_editdat),
            };
    }

    public class SpAusfuehrerKassenStart : SpAusfuehrerKassenStartBasis
    {
        public SpAusfuehrerKassenStart() : base(new AbfragenAusfuehrer()) { }
        public SpAusfuehrerKassenStart(IAbfragenAusfuehrer ausfuehrer) : base(ausfuehrer) { }

        protected override void _SetzeSpAufruf()
        {
            // Procedure name and prefix are set together so that dbo.Sp_ImpKassStart receives
            // parameters prefixed kast.
            _SpAufruf = "dbo.Sp_ImpKassStart";
            Kuerzel = "kast";
        }
    }

    public class SpAusfuehrerKassenStartLog : SpAusfuehrerKassenStartBasis
    {
        public SpAusfuehrerKassenStartLog() : base(new AbfragenAusfuehrer()) { }
        public SpAusfuehrerKassenStartLog(IAbfragenAusfuehrer ausfuehrer) : base(ausfuehrer) { }

        protected override void _SetzeSpAufruf()
        {
            // Uses the same Kast values as the main executor, but the names carry the klst prefix
            // for dbo.SWR_Insert_klst.
            _SpAufruf = "dbo.SWR_Insert_klst";
            Kuerzel = "klst";
        }
    }

    public class BucherKassenStart : IBucherKassenStart
    {
        private readonly ISpAusfuehrerKassenStartBasis _SpAusfuehrerKassenStartLog;
        private readonly ISpAusfuehrerKassenStartBasis _SpAusfuehrerKassenStart;

        /// <summary>
        /// Default wiring puts the log executor first and the main executor second, and Buche runs
        /// them in that order.
        /// </summary>
        public BucherKassenStart() : this(
            new SpAusfuehrerKassenStartLog(),
            new SpAusfuehrerKassenStart()
        ) { }

        public BucherKassenStart(
            ISpAusfuehrerKassenStartBasis spAusfuehrerKassenStartLog,
            ISpAusfuehrerKassenStartBasis spAusfuehrerKassenStart
        ) {
            _SpAusfuehrerKassenStartLog = spAusfuehrerKassenStartLog;
            _SpAusfuehrerKassenStart = spAusfuehrerKassenStart;
        }

        /// <summary>
        /// Runs the log executor and then the main one with the same holder and appends the
        /// Buchungsfehler of each result. The second call happens even when the first reports
        /// errors, and the returned FehlerObjekt collects the errors of both.
        /// </summary>
        public FehlerObjekt Buche(ServerParameter serverParameter, Kast kassenstart)
        {
            var ergebnis = new FehlerObjekt();

            var buchungsparameter = _ErstelleBuchungsparameter(kassenstart);
            ergebnis.AddRange(_SpAusfuehrerKassenStartLog.Execute(serverParameter, buchungsparameter).Buchungsfehler);
            ergebnis.AddRange(_SpAusfuehrerKassenStart.Execute(serverParameter, buchungsparameter).Buchungsfehler);

            return ergebnis;
        }

        private BuchungsparameterKassenStart _ErstelleBuchungsparameter(Kast kassenstart)
        {
            return new BuchungsparameterKassenStart() { Kassenstart = kassenstart };
        }
    }
}
