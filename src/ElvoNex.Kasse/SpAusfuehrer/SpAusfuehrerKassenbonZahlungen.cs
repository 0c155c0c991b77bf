/*
 * Base for executors that pass one payment record to a stored procedure. A subclass sets _SpAufruf
 * and Kuerzel in _SetzeSpAufruf, and _ErzeugeParameter then builds 24 parameters whose names are
 * "@" + Kuerzel + "_" + the column suffix. The mandant value comes from the server parameters; all
 * other values come from the kabz_ fields of buchungsparameter.Zahlung. This lets the same payment
 * values feed procedures whose parameter prefixes differ.
 */
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public abstract class SpAusfuehrerKassenbonZahlungenBasis: SpAusfuehrer<BuchungsparameterKassenbonZahlungen, Buchungsergebnis>, ISpAusfuehrerKassenbonZahlungenBasis
    {
        protected string Kuerzel;

        protected SpAusfuehrerKassenbonZahlungenBasis(IAbfragenAusfuehrer ausfuehrer): base(ausfuehrer)
        {
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, BuchungsparameterKassenbonZahlungen buchungsparameter)
        {
            return new IDataParameter[] {
                _Abfrage.ErzeugeParameter(string.Format("@{0}_mandant", Kuerzel), serverParameter.Mandant),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_key_fili", Kuerzel), buchungsparameter.Zahlung.kabz_key_fili),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_kasse", Kuerzel), buchungsparameter.Zahlung.kabz_kasse),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_key_kast", Kuerzel), buchungsparameter.Zahlung.kabz_key_kast),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_bonnr", Kuerzel), buchungsparameter.Zahlung.kabz_bonnr),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_posnr", Kuerzel), buchungsparameter.Zahlung.kabz_posnr),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_zahlungsart", Kuerzel), buchungsparameter.Zahlung.kabz_zahlungsart),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_betrag", Kuerzel), buchungsparameter.Zahlung.kabz_betrag),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_belegnr", Kuerzel), buchungsparameter.Zahlung.kabz_belegnr),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_belegdatum", Kuerzel), buchungsparameter.Zahlung.kabz_belegdatum),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_kartentyp", Kuerzel), buchungsparameter.Zahlung.kabz_kartentyp),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_waer", Kuerzel), buchungsparameter.Zahlung.kabz_waer),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_waer_betrag", Kuerzel), buchungsparameter.Zahlung.kabz_waer_betrag),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_status", Kuerzel), buchungsparameter.Zahlung.kabz_status),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_dt_satzc1", Kuerzel), buchungsparameter.Zahlung.kabz_dt_satzc1),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_dt_satzc2", Kuerzel), buchungsparameter.Zahlung.kabz_dt_satzc2),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_transfer", Kuerzel), buchungsparameter.Zahlung.kabz_transfer),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_transdat", Kuerzel), buchungsparameter.Zahlung.kabz_transdat),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_editor", Kuerzel), buchungsparameter.Zahlung.kabz_editor),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_editdat", Kuerzel), buchungsparameter.Zahlung.kabz_editdat),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_key_guts", Kuerzel), buchungsparameter.Zahlung.kabz_key_guts),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_kurs", Kuerzel), buchungsparameter.Zahlung.kabz_kurs),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_mwst_betrag", Kuerzel), buchungsparameter.Zahlung.kabz_mwst_betrag),
                _Abfrage.ErzeugeParameter(string.Format("@{0}_mwst", Kuerzel), buchungsparameter.Zahlung.kabz_mwst)
            };
        }
    }
}
