namespace ElvoNex
{
	/// <summary>
	/// Schreibt in ElvoNex.Pruefsummen.log im Log-Verzeichnis (siehe <see cref="LogSchreiber"/>).
	/// </summary>
	public class LogSchreiberDatei : ILogSchreiberDatei
	{
		private const string _Dateiname = "ElvoNex.Pruefsummen.log";

		public void SchreibeLogeintrag(string meldung)
		{
			LogSchreiber._SchreibeZeile(_Dateiname, meldung);
		}
	}
}
