namespace Implementationen
{
	public interface IHashErzeuger
	{
		/// <summary>Die Pruefsumme des Inhalts unter dem Schluessel; gleiche Eingaben ergeben dieselbe Pruefsumme.</summary>
		string ErzeugeFuer(string inhalt, string schluessel);
	}
}
