/*
 * Writes cash-per-currency records into a file named cash_per_currency.csv.
 * DsFinVkCashPerCurrencyCsvWandler maps each record and DsFinVkCashPerCurrencySatzErsteller builds
 * each line. The file, directory and zip helpers come from CsvExportSchreiberBasis unless they are
 * passed in.
 */
using System.Text;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using ElvoNex.Tools.CsvExport;
using Implementationen;

namespace ElvoNex.Kasse.Implementationen
{
	public class DsFinVkCashPerCurrencySchreiber : CsvExportSchreiberBasis<DsFinVkExportWaehrungen, DsFinVkCashPerCurrencyCsv>, IDsFinVkExportSchreiberCashPerCurrency
	{
		private const string _Dateiname = "cash_per_currency.csv";

		/// <summary>
		/// Uses the currency mapper and line builder, and relies on the two-argument base
		/// constructor for the file helpers.
		/// </summary>
		public DsFinVkCashPerCurrencySchreiber()
			: this(new DsFinVkCashPerCurrencyCsvWandler(), new DsFinVkCashPerCurrencySatzErsteller())
		{
		}

		public DsFinVkCashPerCurrencySchreiber(ICsvWandler<DsFinVkExportWaehrungen, DsFinVkCashPerCurrencyCsv> csvExportWandler,
			ICsvExportSatzErsteller<DsFinVkCashPerCurrencyCsv> csvExportSatzErsteller)
			: base(csvExportWandler, csvExportSatzErsteller)
		{
		}

		/// <summary>
		/// Passes all six collaborators to the base so directory, file, writing and zipping
		/// operations can be supplied from outside.
		/// </summary>
		public DsFinVkCashPerCurrencySchreiber(ICsvWandler<DsFinVkExportWaehrungen, DsFinVkCashPerCurrencyCsv> csvExportWandler,
			ICsvExportSatzErsteller<DsFinVkCashPerCurrencyCsv> csvExportSatzErsteller,
			IVerzeichnisBasisOperationen verzeichnisBasisOperationen, IDateiBasisOperationen dateiBasisOperationen, IDateiSchreiber dateiSchreiber, IDateiZipper dateiZipper)
			: base(csvExportWandler, csvExportSatzErsteller, verzeichnisBasisOperationen, dateiBasisOperationen, dateiSchreiber, dateiZipper)
		{
		}

		public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen, System.Text.Encoding encoding)
		{
			// Path.Combine appends cash_per_currency.csv to pfad. The separator and encoding are
			// set on the base afterwards, in this order.
			BereiteCsvExportUeberTempVerzeichnisVor(System.IO.Path.Combine(pfad, _Dateiname));
			SetzeDezimaltrennzeichen(dezimalTrennzeichen);
			SetzeEncoding(encoding);
		}
	}
}
