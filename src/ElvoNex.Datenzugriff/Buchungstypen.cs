using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Die Parameter einer Buchung (gespeicherte Prozedur).
	/// </summary>
	public interface IBuchungsparameter
	{
	}

	/// <summary>
	/// Das Ergebnis einer Buchung.
	/// </summary>
	public interface IBuchungsergebnis
	{
		FehlerObjekt Buchungsfehler { get; set; }
	}

	/// <summary>
	/// Eine Ergebniszeile einer Buchung.
	/// </summary>
	public interface IBuchungsrueckgabewert
	{
	}

	public class Buchungsergebnis : IBuchungsergebnis
	{
		public Buchungsergebnis()
		{
			Buchungsfehler = new FehlerObjekt();
		}

		public FehlerObjekt Buchungsfehler { get; set; }
	}
}
