namespace Implementationen
{
	public interface IMemoryZipper
	{
		/// <summary>Der Inhalt als Zip im Speicher mit dem Schluessel als Kennwort, als Base64-Text.</summary>
		string Zippe(string schluessel, string inhalt);
	}
}
