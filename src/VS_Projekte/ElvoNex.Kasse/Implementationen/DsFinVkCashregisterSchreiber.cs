/*
 * Writes cash-register master data into a file named cashregister.csv.
 * DsFinVkCashregisterCsvWandler maps each record and DsFinVkCashregisterSatzErsteller builds each
 * line. Directory, file, writer and zip helpers come from CsvExportSchreiberBasis or can be passed
 * in. InitialisiereCsvExport sets the path, decimal separator and encoding on the base.
 */
using System.Text;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using ElvoNex.Tools.CsvExport;
using Implementationen;

namespace ElvoNex.Kasse.Implementationen
{
	/// <summary>
	/// Von <see cref="DsFinVkExportStammdaten"/> nach <see cref="DsFinVkCashregisterCsv"/>
	/// Diese Klasse erstellt dabei eine entsprechnde Ausgabedatei und speichert diese ab.
	/// </summary>
	public class DsFinVkCashregisterSchreiber : CsvExportSchreiberBasis<DsFinVkExportStammdaten, DsFinVkCashregisterCsv>, IDsFinVkExportSchreiberStammdaten
	{
		private const string _Dateiname = "cashregister.csv";

		/// <summary>
		/// Uses the cash-register mapper and line builder, and leaves the file helpers to the
		/// two-argument base constructor.
		/// </summary>
		public DsFinVkCashregisterSchreiber()
			: this(new DsFinVkCashregisterCsvWandler(), new DsFinVkCashregisterSatzErsteller())
		{
		}

		public DsFinVkCashregisterSchreiber(ICsvWandler<DsFinVkExportStammdaten, DsFinVkCashregisterCsv> csvExportWandler, ICsvExportSatzErsteller<DsFinVkCashregisterCsv> csvExportSatzErsteller)
			: base(csvExportWandler, csvExportSatzErsteller)
		{
		}

		/// <summary>
		/// Passes all six collaborators to the base, so directory, file, writing and zipping
		/// operations can be supplied from outside.
		/// </summary>
		public DsFinVkCashregisterSchreiber(ICsvWandler<DsFinVkExportStammdaten, DsFinVkCashregisterCsv> csvExportWandler, ICsvExportSatzErsteller<DsFinVkCashregisterCsv> csvExportSatzErsteller,
			IVerzeichnisBasisOperationen verzeichnisBasisOperationen, IDateiBasisOperationen dateiBasisOperationen, IDateiSchreiber dateiSchreiber, IDateiZipper dateiZipper)
			: base(csvExportWandler, csvExportSatzErsteller, verzeichnisBasisOperationen, dateiBasisOperationen, dateiSchreiber, dateiZipper)
		{
		}

		public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen, System.Text.Encoding encoding)
		{
			// Path.Combine appends cashregister.csv to pfad. The separator is still passed on even
			// though this export has no decimal column.
			BereiteCsvExportUeberTempVerzeichnisVor(System.IO.Path.Combine(pfad, _Dateiname));
			SetzeDezimaltrennzeichen(dezimalTrennzeichen);
			SetzeEncoding(encoding);
		}
	}
}
