/*
 * Table service for Fili that inherits all reading and saving from ImplementationenBasis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen.Kasse
{
	/// <summary>
	/// Die Filialen (dbo.fili).
	/// </summary>
	public class FiliImplementation : ImplementationenBasis<Fili, IFiliMapper>, GlobaleDefinitionen.Kasse.IFiliService
	{
		/// <summary>
		/// Passes no session factory, so database access comes only from
		/// InitialisiereImplementation.
		/// </summary>
		public FiliImplementation()
			: base(new FiliMapper())
		{
		}
	}
}
