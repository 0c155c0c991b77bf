namespace GlobaleDefinitionen
{
	/// <summary>
	/// Prueft ein Element.
	/// </summary>
	public interface IPruefung
	{
		FehlerObjekt Pruefe(object element, string propertyName);
	}

	/// <summary>
	/// Basisklasse der Pruefungen eines Elementtyps.
	/// </summary>
	public abstract class PruefungBasis<T> : IPruefung
	{
		/// <summary>Prueft die Eigenschaft propertyName; bei leerem Namen alle.</summary>
		public abstract FehlerObjekt FuehrePruefungenDurch(T element, string propertyName);

		/// <summary>Prueft das ganze Element.</summary>
		public FehlerObjekt Pruefe(T element)
		{
			return FuehrePruefungenDurch(element, string.Empty) ?? new FehlerObjekt();
		}

		public FehlerObjekt Pruefe(object element, string propertyName)
		{
			return FuehrePruefungenDurch((T)element, propertyName) ?? new FehlerObjekt();
		}
	}
}
