using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Kassenjournal Zahlungen (kalw).
    /// </summary>
    [ServiceContract]
    public interface IKalwService : IImplementation<Kalw>
    {
    }
}
