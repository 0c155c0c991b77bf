using GlobaleDefinitionen;

namespace ElvoNex.Backend.Basis
{
	/// <summary>
	/// Vergibt die Schluessel neuer Datensaetze.
	/// </summary>
	public interface ISchluesselGeneratorBasis
	{
		/// <summary>Der naechste freie Schluessel der Tabelle fuer den Mandanten des ServerParameters.</summary>
		int HoleSchluesselFuer(ServerParameter parameter, string tabelle);
	}
}
