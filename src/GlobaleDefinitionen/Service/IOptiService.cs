using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der globalen Optionen (opti).
    /// </summary>
    [ServiceContract]
    public interface IOptiService : IImplementation<Opti>
    {
        /// <summary>Der Wert (opti_wert) der globalen Option option des Mandanten.</summary>
        [OperationContract]
        string HoleStringWert(ServerParameter serverParameter, int option);
    }
}
