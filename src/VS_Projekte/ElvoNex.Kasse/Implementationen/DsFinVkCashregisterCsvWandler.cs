/*
 * Maps one master-data export record onto the cash-register CSV row object by overriding _Wandle.
 * It copies register, software and currency details and turns the creation date into text.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Implementationen
{
	/// <summary>
	/// Von <see cref="DsFinVkExportStammdaten"/> nach <see cref="DsFinVkCashregisterCsv"/>
	/// </summary>
	public class DsFinVkCashregisterCsvWandler : CsvWandlerBasis<DsFinVkExportStammdaten,DsFinVkCashregisterCsv>
	{
		protected override DsFinVkCashregisterCsv _Wandle(DsFinVkExportStammdaten export)
		{
			// A null record yields an empty CSV object instead of throwing.
			if(export == null)
			{
				return new DsFinVkCashregisterCsv();
			}

			// The register id, creation date and Keykast form the three leading key columns shared
			// with the other exports. KasseModel is copied into KasseModell, and KeineUstZuordnung
			// is copied as it stands.
			var csv = new DsFinVkCashregisterCsv()
			{
				// Daten zur Kasse
				ZKasseId = export.KassenId,
				ZErstellung = export.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
				ZNr = export.Keykast,

				KasseBrand = export.KasseBrand,
				KasseModell = export.KasseModel,
				KasseSerienNr = export.KasseSerienNr,
				KasseSwBrand = export.KasseSwBrand,
				KasseSwVersion = export.KasseSwVersion,
				KasseBasisWaehCode = export.KasseBasisWaehCode,
				KeineUstZuordnung = export.KeineUstZuordnung,
			};

			return csv;
		}
	}
}
