/*
 * Builds the parameter lists for stored procedures that write a till receipt header. The abstract
 * base maps the fields of BuchungsparameterKassenbonKopf.Kopf, plus mandant and editor from
 * ServerParameter, to parameters whose names start with the Kuerzel prefix. This lets one mapping
 * serve procedures that use different column prefixes. Each subclass sets the procedure name and
 * Kuerzel in _SetzeSpAufruf. It then appends one address-type parameter after the shared list, and
 * the name of that parameter differs between the two procedures.
 */
using System;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    /// <summary>
    /// Both subclasses reuse this mapping by calling base._ErzeugeParameter and appending to the
    /// array it returns.
    /// </summary>
    public abstract class SpAusfuehrerKassenbonKopfBasis :
        SpAusfuehrer<BuchungsparameterKassenbonKopf, Buchungsergebnis>,
        ISpAusfuehrerKassenbonKopfBasis
    {
        protected string Kuerzel;

        protected SpAusfuehrerKassenbonKopfBasis
            (IAbfragenAusfuehrer ausfuehrer)
            : base(ausfuehrer)
        {
        }

        protected override IDataParameter[] _ErzeugeParameter
            (ServerParameter serverParameter, BuchungsparameterKassenbonKopf buchungsparameter)
        {
            return new IDataParameter[]
            {
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_mandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_key_fili", buchungsparameter.Kopf.kabk_key_fili),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_kasse", buchungsparameter.Kopf.kabk_kasse),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_key_kast", buchungsparameter.Kopf.kabk_key_kast),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_bonnr", buchungsparameter.Kopf.kabk_bonnr),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_bonart", buchungsparameter.Kopf.kabk_bonart),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_rechnr", buchungsparameter.Kopf.kabk_rechnr),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_key_kund", buchungsparameter.Kopf.kabk_key_kund ?? 0),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_key_pers", buchungsparameter.Kopf.kabk_key_pers),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_redgru", buchungsparameter.Kopf.kabk_redgru),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_schulungsmodus", buchungsparameter.Kopf.kabk_schulungsmodus),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_positionen", buchungsparameter.Kopf.kabk_positionen),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_bonsumme", buchungsparameter.Kopf.kabk_bonsumme),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_offen", buchungsparameter.Kopf.kabk_offen),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_bonendsumme", buchungsparameter.Kopf.kabk_bonendsumme),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_bonrabatt", buchungsparameter.Kopf.kabk_bonrabatt),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_zahlungspos", buchungsparameter.Kopf.kabk_zahlungspos),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_gruppiert", buchungsparameter.Kopf.kabk_gruppiert),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_datum", buchungsparameter.Kopf.kabk_datum),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_status", buchungsparameter.Kopf.kabk_status),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_rabatt_betrag", buchungsparameter.Kopf.kabk_rabatt_betrag),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_key_fili2", buchungsparameter.Kopf.kabk_key_fili2),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_bonnr2", buchungsparameter.Kopf.kabk_bonnr2),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_bank", buchungsparameter.Kopf.kabk_bank),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_wetter", buchungsparameter.Kopf.kabk_wetter),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_memo1", buchungsparameter.Kopf.kabk_memo1),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_memo2", buchungsparameter.Kopf.kabk_memo2),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_editor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_editdat", DateTime.Now),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_key_kdap", buchungsparameter.Kopf.kabk_key_kdap),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_bonendsumme_storno", buchungsparameter.Kopf.kabk_bonendsumme_storno),
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_rabatt_betrag_storno", buchungsparameter.Kopf.kabk_rabatt_betrag_storno),
            };
        }
    }

    /// <summary>
    /// Targets dbo.SWR_Insert_klbk, and its parameter names use the prefix "klbk".
    /// </summary>
    public class SpAusfuehrerKassenbonInsertKlbk :
        SpAusfuehrerKassenbonKopfBasis
    {
        /// <summary>
        /// Uses a new AbfragenAusfuehrer. The overload below accepts any IAbfragenAusfuehrer.
        /// </summary>
        public SpAusfuehrerKassenbonInsertKlbk()
            : base(new AbfragenAusfuehrer())
        {
        }

        public SpAusfuehrerKassenbonInsertKlbk(IAbfragenAusfuehrer ausfuehrer)
            : base(ausfuehrer)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Insert_klbk";
            Kuerzel = "klbk";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, BuchungsparameterKassenbonKopf buchungsparameter)
        {
            var parameter = base._ErzeugeParameter(serverParameter, buchungsparameter);
            // Concat places the extra parameter after the shared ones, and ToArray makes a new
            // array. kabk_ansart is sent here under the name "@klbk_anschriftart".
            parameter = parameter.Concat(new[]
            {
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_anschriftart", buchungsparameter.Kopf.kabk_ansart),
            }).ToArray();
            return parameter;
        }
    } 
    /// <summary>
    /// Targets dbo.Sp_ImpKassBonKopf with the prefix "kabk", which matches the names of the Kopf
    /// fields it reads.
    /// </summary>
    public class SpAusfuehrerKassenbonKopf :
        SpAusfuehrerKassenbonKopfBasis
    {
        /// <summary>
        /// Uses a new AbfragenAusfuehrer. The overload below accepts any IAbfragenAusfuehrer.
        /// </summary>
        public SpAusfuehrerKassenbonKopf()
            : base(new AbfragenAusfuehrer())
        {
        }

        public SpAusfuehrerKassenbonKopf(IAbfragenAusfuehrer ausfuehrer)
            : base(ausfuehrer)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_ImpKassBonKopf";
            Kuerzel = "kabk";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, BuchungsparameterKassenbonKopf buchungsparameter)
        {
            var parameter = base._ErzeugeParameter(serverParameter, buchungsparameter);
            // Appends in the same way as SpAusfuehrerKassenbonInsertKlbk, but the same kabk_ansart
            // value is sent under the name "@kabk_ansart".
            parameter = parameter.Concat(new[]
            {
                _Abfrage.ErzeugeParameter($"@{Kuerzel}_ansart", buchungsparameter.Kopf.kabk_ansart),
            }).ToArray();
            return parameter;
        }
    }
}
