namespace GlobaleDefinitionen
{
	/// <summary>
	/// Klasse KdepPruefung - Prüft Objekte der Klasse Kdep
	/// </summary>
	public class KdepPruefung : PruefungBasis<Kdep>
	{
		#region Überschreiben der Prüfungen

		/// <summary>
		/// Reports no findings. Every element and property yields an empty FehlerObjekt.
		/// </summary>
		public override FehlerObjekt FuehrePruefungenDurch(Kdep element, string propertyName)
		{
            var fehler = new FehlerObjekt();

            return fehler;
		}
		#endregion
	}
}
