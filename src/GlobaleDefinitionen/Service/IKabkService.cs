using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Kassenbon-Koepfe (kabk).
    /// </summary>
    [ServiceContract]
    public interface IKabkService : IImplementation<Kabk>
    {
    }
}
