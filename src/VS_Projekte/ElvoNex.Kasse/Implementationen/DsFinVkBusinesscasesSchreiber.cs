/*
 * Writes business-case records into a file named businesscases.csv. DsFinVkBusinesscasesCsvWandler
 * maps each record and DsFinVkBusinesscasesSatzErsteller builds each line. Directory, file, writer
 * and zip helpers come from CsvExportSchreiberBasis or can be supplied by the caller.
 * InitialisiereCsvExport sets the target path, decimal separator and encoding on the base.
 */
using System.Text;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using ElvoNex.Tools.CsvExport;
using Implementationen;

namespace ElvoNex.Kasse.Implementationen
{
	/// <summary>
	/// Von <see cref="DsFinVkExportBusinesscases"/> nach <see cref="DsFinVkBusinesscasesCsv"/>
	/// Diese Klasse erstellt dabei eine entsprechnde Ausgabedatei und speichert diese ab.
	/// </summary>
	public class DsFinVkBusinesscasesSchreiber : CsvExportSchreiberBasis<DsFinVkExportBusinesscases, DsFinVkBusinesscasesCsv>, IDsFinVkBusinesscasesSchreiber
	{
		private const string _Dateiname = "businesscases.csv";

		/// <summary>
		/// Uses the business-case mapper and line builder, and leaves the file helpers to the
		/// two-argument base constructor.
		/// </summary>
		public DsFinVkBusinesscasesSchreiber()
			: this(new DsFinVkBusinesscasesCsvWandler(), new DsFinVkBusinesscasesSatzErsteller())
		{ }

		public DsFinVkBusinesscasesSchreiber(ICsvWandler<DsFinVkExportBusinesscases, DsFinVkBusinesscasesCsv> exportWandler, ICsvExportSatzErsteller<DsFinVkBusinesscasesCsv> csvExportSatzErsteller)
			: base(exportWandler, csvExportSatzErsteller)
		{ }

		/// <summary>
		/// Passes all six collaborators to the base, so directory, file, writing and zipping
		/// operations can be supplied from outside.
		/// </summary>
		public DsFinVkBusinesscasesSchreiber(ICsvWandler<DsFinVkExportBusinesscases, DsFinVkBusinesscasesCsv> exportWandler, ICsvExportSatzErsteller<DsFinVkBusinesscasesCsv> csvExportSatzErsteller,
			IVerzeichnisBasisOperationen verzeichnisBasisOperationen, IDateiBasisOperationen dateiBasisOperationen, IDateiSchreiber dateiSchreiber, IDateiZipper dateiZipper)
			: base(exportWandler, csvExportSatzErsteller, verzeichnisBasisOperationen, dateiBasisOperationen, dateiSchreiber, dateiZipper)
		{ }

		public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen, System.Text.Encoding encoding)
		{
			// Path.Combine appends the fixed file name, so a pfad of export gives export plus the
			// separator plus businesscases.csv.
			BereiteCsvExportUeberTempVerzeichnisVor(System.IO.Path.Combine(pfad, _Dateiname));
			// Applied after the path step, and overrides whatever separator the line builder set
			// in its constructor only as far as the base applies it.
			SetzeDezimaltrennzeichen(dezimalTrennzeichen);
			SetzeEncoding(encoding);
		}
	}
}
