/*
 * Validation for Kpfm, where FuehrePruefungenDurch returns a new FehlerObjekt without adding
 * anything to it.
 */
namespace GlobaleDefinitionen
{
	public class KpfmPruefung : PruefungBasis<Kpfm>
	{
		#region Überschriebene Funktionen
		public override FehlerObjekt FuehrePruefungenDurch(Kpfm element, string propertyName)
		{
			FehlerObjekt fehlerobjekt = new FehlerObjekt();

			return fehlerobjekt;
		} 
		#endregion
	}
}
