using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	[ServiceContract]
	public interface IKautService : IImplementation<Kaut>
	{
	}

	[ServiceContract]
	public interface IKdepService : IImplementation<Kdep>
	{
	}

	[ServiceContract]
	public interface IKpfmService : IImplementation<Kpfm>
	{
	}

	[ServiceContract]
	public interface IKajtService : IImplementation<Kajt>
	{
		[OperationContract]
		FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajt> abweichungen);

		[OperationContract]
		FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajt> liste);
	}
}
