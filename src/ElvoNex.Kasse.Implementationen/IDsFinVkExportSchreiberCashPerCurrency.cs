/*
 * Marker interface narrowing the generic export writer to per-currency cash records.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;

namespace ElvoNex.Kasse.Implementationen
{
	public interface IDsFinVkExportSchreiberCashPerCurrency : IDsFinVkExportSchreiber<DsFinVkExportWaehrungen>
	{
	}
}
