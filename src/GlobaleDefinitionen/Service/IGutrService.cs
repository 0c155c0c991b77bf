/*
 * Service contract for Gutr records: reads the active discount coupons and validates one coupon,
 * reporting problems as a FehlerObjekt.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Rabattgutschein-Regeln (gutr).
    /// </summary>
    [ServiceContract]
    public interface IGutrService : IImplementation<Gutr>
    {
        [OperationContract]
        ObservableCollection<Gutr> HoleAlleAktivenRabattgutscheine(ServerParameter parameter);

        [OperationContract]
        FehlerObjekt ValidiereRabattgutschein(ServerParameter parameter, Gutr rabattgutschein);
    }
}
