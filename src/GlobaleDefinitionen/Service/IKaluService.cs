using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Kassenjournal Umsaetze (kalu).
    /// </summary>
    [ServiceContract]
    public interface IKaluService : IImplementation<Kalu>
    {
    }
}
