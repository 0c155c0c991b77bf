/*
 * Contract of a per-table service over T: filtered reads, saving one element or a list, and
 * insert-or-update through filter criteria.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Der Dienst einer Tabelle.
	/// </summary>
	[ServiceContract]
	public interface IImplementation<T> where T : class
	{
		/// <summary>
		/// Has no OperationContract, so it is not offered as a service operation; it binds the
		/// implementation to a database access.
		/// </summary>
		void InitialisiereImplementation(IDbZugriff dbZugriff);

		[OperationContract]
		ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

		[OperationContract]
		FehlerObjekt Speichere(ServerParameter serverParameter, T element);

		[OperationContract]
		FehlerObjekt SpeichereListe(ServerParameter serverParameter, IList<T> liste);

		/// <summary>
		/// The filter criteria decide whether the element is treated as existing or new.
		/// </summary>
		[OperationContract]
		FehlerObjekt SpeichereOderAktualisiere(ServerParameter serverParameter, T element, IList<Filterkriterium> filterkriterien);
	}
}
