using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Fuehrt dieselbe Anweisung fuer viele Elemente stapelweise aus.
	/// </summary>
	public interface IDatenMapperListenVerarbeitung<T>
	{
		FehlerObjekt AktuelleFehlermeldungen { get; }

		void Initialisiere(ServerParameter serverParameter, int maxUpdateStat, int maxParameter, int maxVersuche, string sqlStatement);

		void Verarbeite(IDataParameter[] parameter);

		void FuehreAusstehendeAenderungenDurch();
	}
}
