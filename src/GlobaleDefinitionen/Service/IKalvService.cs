using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Kassenjournal Verkaeufe (kalv).
    /// </summary>
    [ServiceContract]
    public interface IKalvService : IImplementation<Kalv>
    {
    }
}
