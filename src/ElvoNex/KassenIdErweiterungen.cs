namespace ElvoNex
{
	/// <summary>
	/// Erweiterungen fuer die Kassen-ID der DSFinV-K.
	/// </summary>
	public static class KassenIdErweiterungen
	{
		/// <summary>Die Kassen-ID der DSFinV-K (Z_KASSE_ID): ohne Leerzeichen am Rand, hoechstens 50 Zeichen.</summary>
		public static string PasseClientIdAn(this string kassenId)
		{
			if (kassenId == null)
				return null;
			var id = kassenId.Trim();
			return id.Length > 50 ? id.Substring(0, 50) : id;
		}
	}
}
