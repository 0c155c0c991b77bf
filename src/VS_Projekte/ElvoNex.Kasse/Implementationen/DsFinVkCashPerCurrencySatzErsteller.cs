/*
 * Turns one cash-per-currency CSV object into a semicolon-separated line of five columns using the
 * base formatting helpers.
 */
using System.Globalization;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;

namespace ElvoNex.Kasse.Implementationen
{
	public class DsFinVkCashPerCurrencySatzErsteller : CsvExportSatzErstellerBasis<DsFinVkCashPerCurrencyCsv>
	{
		/// <summary>
		/// Placeholder order matches the argument order below: register id, creation, number,
		/// currency, amount.
		/// </summary>
		private const string _CsvZeile = "{0};{1};{2};{3};{4}";

		public DsFinVkCashPerCurrencySatzErsteller()
		{
			// A point becomes the decimal separator, so 7,25 is written as 7.25 by
			// _FormatiereDecimal.
			_NumberFormat = new NumberFormatInfo()
			{
				NumberDecimalSeparator = ".",
				NumberGroupSeparator = ",",
			};
		}

		public override string ErstelleZeileAus(DsFinVkCashPerCurrencyCsv exportCsv)
		{
			// A null record still yields a line of default values.
			if (exportCsv == null)
			{
				exportCsv = new DsFinVkCashPerCurrencyCsv();
			}

			return string.Format(_CsvZeile,
				_FormatiereString(exportCsv.ZKasseId),
				_FormatiereString(exportCsv.ZErstellung),
				_FormatiereInt(exportCsv.ZNr),
				_FormatiereString(exportCsv.ZahlartWaeh),
				_FormatiereDecimal(exportCsv.ZahlartBetragWaeh));
		}
	}
}
