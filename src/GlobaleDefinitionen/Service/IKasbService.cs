using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Kassenbericht (kasb).
    /// </summary>
    [ServiceContract]
    public interface IKasbService : IImplementation<Kasb>
    {
    }
}
