using System.Globalization;

namespace ElvoNex.Tools.CsvExport
{
	/// <summary>
	/// Formatiert die Felder einer CSV-Zeile: Texte in Anfuehrungszeichen (eingebettete verdoppelt),
	/// Ganz- und Dezimalzahlen ohne. Trennzeichen und Feldfolge legt die Unterklasse fest.
	/// </summary>
	public abstract class CsvExportSatzErstellerBasis<TCsv> : ICsvExportSatzErsteller<TCsv>
	{
		private const string _DezimalFormat = "0.00";

		/// <summary>
		/// Vom Konstruktor der Unterklasse festgelegt; sonst gilt das Dezimaltrennzeichen des Schreibers,
		/// ohne dieses der Punkt.
		/// </summary>
		protected NumberFormatInfo _NumberFormat;

		private NumberFormatInfo _UebernommenesNumberFormat;

		public abstract string ErstelleZeileAus(TCsv exportCsv);

		/// <summary>
		/// Uebernimmt das Dezimaltrennzeichen des Schreibers, wenn die Unterklasse kein eigenes festgelegt hat.
		/// </summary>
		internal void _UebernehmeDezimaltrennzeichen(string dezimalTrennzeichen)
		{
			if (_NumberFormat != null && !ReferenceEquals(_NumberFormat, _UebernommenesNumberFormat))
			{
				return;
			}

			_UebernommenesNumberFormat = string.IsNullOrEmpty(dezimalTrennzeichen)
				? null
				: new NumberFormatInfo { NumberDecimalSeparator = dezimalTrennzeichen };
			_NumberFormat = _UebernommenesNumberFormat;
		}

		protected string _FormatiereString(string wert)
		{
			return "\"" + (wert ?? string.Empty).Replace("\"", "\"\"") + "\"";
		}

		protected string _FormatiereInt(int wert)
		{
			return wert.ToString(CultureInfo.InvariantCulture);
		}

		protected string _FormatiereDecimal(decimal wert)
		{
			return wert.ToString(_DezimalFormat, _NumberFormat ?? NumberFormatInfo.InvariantInfo);
		}
	}
}
