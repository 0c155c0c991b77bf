namespace GlobaleDefinitionen
{
	/// <summary>
	/// Klasse KautPruefung - Prüft Objekte der Klasse Kaut
	/// </summary>
	public class KautPruefung : PruefungBasis<Kaut>
	{
		#region Überschreiben der Prüfungen

		/// <summary>
		/// Reports no findings. Every element and property yields an empty FehlerObjekt.
		/// </summary>
		public override FehlerObjekt FuehrePruefungenDurch(Kaut element, string propertyName)
		{
            var fehler = new FehlerObjekt();

            return fehler;
		}
		#endregion
	}
}
