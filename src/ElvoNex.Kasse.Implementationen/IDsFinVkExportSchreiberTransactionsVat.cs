/*
 * Marker interface narrowing the generic export writer to receipt-header VAT records.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;

namespace ElvoNex.Kasse.Implementationen
{
	public interface IDsFinVkExportSchreiberTransactionsVat : IDsFinVkExportSchreiber<DsFinVkExportBonkopfUst>
	{
	}
}
