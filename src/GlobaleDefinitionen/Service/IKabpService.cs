using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Kassenbon-Positionen (kabp).
    /// </summary>
    [ServiceContract]
    public interface IKabpService : IImplementation<Kabp>
    {
    }
}
