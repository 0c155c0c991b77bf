using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Pruefsummenfehlermeldungen (kpfm).
    /// </summary>
    [ServiceContract]
    public interface IKpfmService : IImplementation<Kpfm>
    {
    }
}
