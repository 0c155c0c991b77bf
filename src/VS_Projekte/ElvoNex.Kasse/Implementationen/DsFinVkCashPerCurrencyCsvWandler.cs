/*
 * Maps one currency-cash export record onto its CSV row object by overriding _Wandle, and turns
 * the creation date into text.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Implementationen
{
	public class DsFinVkCashPerCurrencyCsvWandler : CsvWandlerBasis<DsFinVkExportWaehrungen, DsFinVkCashPerCurrencyCsv>
	{
		protected override DsFinVkCashPerCurrencyCsv _Wandle(DsFinVkExportWaehrungen export)
		{
			// A null record yields an empty CSV object rather than an exception.
			if (export == null)
			{
				return new DsFinVkCashPerCurrencyCsv();
			}

			var csv = new DsFinVkCashPerCurrencyCsv
			{
				ZKasseId = export.KassenId,
				ZErstellung = export.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
				ZNr = export.Keykast,
				ZahlartWaeh = export.ZahlArtWaeh,
				ZahlartBetragWaeh = export.ZahlartBetragWaeh
			};

			return csv;
		}
	}
}
