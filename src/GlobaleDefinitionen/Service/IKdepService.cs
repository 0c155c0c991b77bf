using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der DEP-Daten (kdep).
    /// </summary>
    [ServiceContract]
    public interface IKdepService : IImplementation<Kdep>
    {
    }
}
