/*
 * Service contract for Guts records: creates coupons, reads one by number, lists open coupon kinds
 * and fetches the next open coupon.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Gutscheine (guts).
    /// </summary>
    [ServiceContract]
    public interface IGutsService : IImplementation<Guts>
    {
        [OperationContract]
        FehlerObjekt GutscheineErzeugen(ServerParameter parameter, NeueGutscheine gutscheine);

        [OperationContract]
        Guts Hole(ServerParameter serverParameter, string gutscheinNummer);

        [OperationContract]
        List<Gutscheinart> OffeneGutscheinarten(ServerParameter serverParameter);

        /// <summary>
        /// The amount is given in cents; the result carries either the coupon or the error.
        /// </summary>
        [OperationContract]
        OffenerGutscheinResult NaechsterOffenerGutschein(ServerParameter serverParameter, int gutscheinartKey, int betragErstelltInCent);
    }
}
