using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Der Mapper einer Tabelle.
	/// </summary>
	public interface IDatenMapper<T> where T : class
	{
		IAbfragenAusfuehrer Abfragen { get; set; }

		FehlerObjekt AktuelleFehlermeldungen { get; }

		/// <summary>Bindet den Mapper an einen Datenbankzugriff (null: die Standardverbindung).</summary>
		void InitialisiereMapper(IDbZugriff dbZugriff);

		ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

		FehlerObjekt Speichere(ServerParameter serverParameter, T element);
	}
}
