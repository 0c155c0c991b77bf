using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Filialen (fili).
    /// </summary>
    [ServiceContract]
    public interface IFiliService : IImplementation<Fili>
    {
    }
}

namespace GlobaleDefinitionen.Kasse
{
    /// <summary>
    /// Der Filialdienst unter dem Namen, den die Kasse verwendet; derselbe Vertrag wie GlobaleDefinitionen.IFiliService.
    /// </summary>
    [ServiceContract(Name = "IKasseFiliService")]
    public interface IFiliService : GlobaleDefinitionen.IFiliService
    {
    }
}
