using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Optionen je Kasse (optik).
    /// </summary>
    [ServiceContract]
    public interface IOptikService : IImplementation<Optik>
    {
    }
}
