namespace ElvoNex.Resourcen
{
	public interface IWinWaResourcenManager
	{
		/// <summary>Der Text zum Schluessel; ein unbekannter Schluessel ergibt den Schluessel selbst.</summary>
		string this[string key] { get; }
	}
}
