namespace ElvoNex
{
	public interface ILogSchreiberDatei
	{
		/// <summary>Schreibt die Meldung ins Log; wirft nie.</summary>
		void SchreibeLogeintrag(string meldung);
	}
}
