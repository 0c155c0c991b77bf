/*
 * Extends the generic Guts mapper with voucher lookups. It can list open voucher kinds, fetch the
 * next open voucher of one kind for a given amount, and reserve a voucher by its kind key and
 * voucher key.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGutsMapper
        : IDatenMapper<Guts>
    {
        List<Gutscheinart> HoleOffeneGutscheinartenFuerFilter(ServerParameter serverParameter);
        Guts HoleNaechstenOffenenGutscheinFuerFilter(ServerParameter serverParameter, int gutscheinartKey, decimal betrag);
        void ReserviereGutschein(ServerParameter serverParameter, int gutscheinartKey, int gutscheinKey);
    }
}
