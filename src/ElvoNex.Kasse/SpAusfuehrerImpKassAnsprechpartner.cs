/*
 * Passes one contact record to the stored procedure dbo.Sp_ImpKassAnsprechpartner and expects a
 * Buchungsergebnis. _SetzeSpAufruf names the procedure for the SpAusfuehrer base class.
 * _ErzeugeParameter builds the parameter list from the server's Mandant and the fields of
 * buchungsparameter.Ansprechpartner.
 */
using System.Data;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Kasse
{
    public class SpAusfuehrerImpKassAnsprechpartner : SpAusfuehrer<BuchungsparameterImpKassAnsprechpartner, Buchungsergebnis>
        , ISpAusfuehrerImpKassAnsprechpartner
    {
        protected override void _SetzeSpAufruf()
        {
            // Schema-qualified procedure name; renaming it here must match the database.
            _SpAufruf = "dbo.Sp_ImpKassAnsprechpartner";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter,
            BuchungsparameterImpKassAnsprechpartner buchungsparameter)
        {
            // The parameter names have to match those the procedure declares. Ansprechpartner must
            // not be null, or reading its first field throws a NullReferenceException. Only the
            // Mandant comes from the server parameters; every other value comes from the contact
            // record.
            return new IDataParameter[]
            {
                _Abfrage.ErzeugeParameter("@kdap_mandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@kdap_key_kund", buchungsparameter.Ansprechpartner.kdap_key_kund),
                _Abfrage.ErzeugeParameter("@kdap_key_kdap", buchungsparameter.Ansprechpartner.kdap_key_kdap),
                _Abfrage.ErzeugeParameter("@kdap_name", buchungsparameter.Ansprechpartner.kdap_name),
                _Abfrage.ErzeugeParameter("@kdap_position", buchungsparameter.Ansprechpartner.kdap_position),
                _Abfrage.ErzeugeParameter("@kdap_mail", buchungsparameter.Ansprechpartner.kdap_mail),
                _Abfrage.ErzeugeParameter("@kdap_telefon", buchungsparameter.Ansprechpartner.kdap_telefon),
                _Abfrage.ErzeugeParameter("@kdap_hauptansprechpartner",buchungsparameter.Ansprechpartner.kdap_hauptansprechpartner),
                _Abfrage.ErzeugeParameter("@kdap_editor", buchungsparameter.Ansprechpartner.kdap_editor),
                _Abfrage.ErzeugeParameter("@kdap_editdat", buchungsparameter.Ansprechpartner.kdap_editdat),
                _Abfrage.ErzeugeParameter("@kdap_deleditor", buchungsparameter.Ansprechpartner.kdap_deleditor),
                _Abfrage.ErzeugeParameter("@kdap_deldat", buchungsparameter.Ansprechpartner.kdap_deldat),
            };
        }
    }
}
