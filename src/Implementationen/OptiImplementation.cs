using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// Die globalen Optionen (dbo.opti), z.B. 5002 Transferpfad, 5003 IPOS-Basispfad, 6005 Retouren-Praefix.
	/// </summary>
	public class OptiImplementation : ImplementationenBasis<Opti, IOptiMapper>, IOptiService
	{
		public OptiImplementation()
			: base(new OptiMapper())
		{
		}

		/// <summary>
		/// Der Wert einer Option des Mandanten (aus der Kasse, mit leeren ServerParametern: Mandant 1).
		/// </summary>
		public string HoleStringWert(ServerParameter serverParameter, int option)
		{
			var mandant = serverParameter == null || serverParameter.Equals(new ServerParameter()) ? (byte)1 : serverParameter.Mandant;
			var filter = new List<Filterkriterium>
			{
				Filterkriterium.FilterkriteriumFuer<Opti>(Filtertyp.Und, Operator.Gleich, o => o.opti_mandant, mandant),
				Filterkriterium.FilterkriteriumFuer<Opti>(Filtertyp.Und, Operator.Gleich, o => o.opti_option, option)
			};
			var eintrag = HoleAlleFuerFilter(serverParameter ?? new ServerParameter(), filter).FirstOrDefault();
			return eintrag?.opti_wert;
		}
	}
}
