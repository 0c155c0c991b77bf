/*
 * Turns one business-case CSV object into a semicolon-separated line of ten columns, using the
 * string, int and decimal helpers of CsvExportSatzErstellerBasis.
 */
using System.Globalization;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;

namespace ElvoNex.Kasse.Implementationen
{
	public class DsFinVkBusinesscasesSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkBusinesscasesCsv>
	{
		/// <summary>
		/// Placeholder order must match the argument order in ErstelleZeileAus, so adding a column
		/// needs both a placeholder and an argument.
		/// </summary>
		private const string _CsvZeile = "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9}";

		public DsFinVkBusinesscasesSatzErsteller()
		{
			// A point becomes the decimal separator, so an amount of 12,50 is written as 12.50 by
			// _FormatiereDecimal.
			_NumberFormat = new NumberFormatInfo()
			{
				NumberDecimalSeparator = ".",
				NumberGroupSeparator = ",",
			};
		}

		public override string ErstelleZeileAus(DsFinVkBusinesscasesCsv exportCsv)
		{
			// A null record still yields a line, built from a default object with empty values.
			if (exportCsv == null)
			{
				exportCsv = new DsFinVkBusinesscasesCsv();
			}

			return string.Format(_CsvZeile,
				_FormatiereString(exportCsv.ZKasseId),
				_FormatiereString(exportCsv.ZErstellung),
				_FormatiereInt(exportCsv.ZNr),
				_FormatiereString(exportCsv.GvTyp),
				_FormatiereString(exportCsv.GvName),
				_FormatiereInt(exportCsv.AgenturId),
				_FormatiereInt(exportCsv.UstSchluessel),
				_FormatiereDecimal(exportCsv.Bruttoumsatz),
				_FormatiereDecimal(exportCsv.Nettoumsatz),
				_FormatiereDecimal(exportCsv.Umsatzsteuer));
		}
	}
}
