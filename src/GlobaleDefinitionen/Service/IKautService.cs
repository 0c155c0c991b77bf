using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Kassen-Authentifizierung (kaut).
    /// </summary>
    [ServiceContract]
    public interface IKautService : IImplementation<Kaut>
    {
    }
}
