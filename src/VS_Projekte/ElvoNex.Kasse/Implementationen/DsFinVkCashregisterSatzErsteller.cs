/*
 * Turns one cash-register CSV object into a semicolon-separated line of ten columns. It sets no
 * NumberFormat of its own, unlike the other line builders, since its only number is ZNr.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;

namespace ElvoNex.Kasse.Implementationen
{
	public class DsFinVkCashregisterSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkCashregisterCsv>
	{
		/// <summary>
		/// Ten placeholders, one per argument below: three key columns followed by seven register
		/// and software columns.
		/// </summary>
		private const string _CsvZeile = "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9}";

		public override string ErstelleZeileAus(DsFinVkCashregisterCsv exportCsv)
		{
			// A null record still yields a line of default values.
			if (exportCsv == null)
			{
				exportCsv = new DsFinVkCashregisterCsv();
			}

			return string.Format(_CsvZeile,
				_FormatiereString(exportCsv.ZKasseId),
				_FormatiereString(exportCsv.ZErstellung),
				_FormatiereInt(exportCsv.ZNr),

				_FormatiereString(exportCsv.KasseBrand),
				_FormatiereString(exportCsv.KasseModell),
				_FormatiereString(exportCsv.KasseSerienNr),
				_FormatiereString(exportCsv.KasseSwBrand),
				_FormatiereString(exportCsv.KasseSwVersion),
				_FormatiereString(exportCsv.KasseBasisWaehCode),
				_FormatiereString(exportCsv.KeineUstZuordnung));
		}
	}
}
