namespace GlobaleDefinitionen
{
	/// <summary>
	/// Die Angaben des Aufrufers (IPOS). Ein leerer ServerParameter steht fuer den Aufruf aus der Kasse.
	/// </summary>
	public class ServerParameter
	{
		public byte Mandant { get; set; }

		public short Editor { get; set; }

		public string UserId { get; set; }

		/// <summary>Der Key der Filiale.</summary>
		public string Filiale { get; set; }

		/// <summary>Die Kasse.</summary>
		public string Ursprung { get; set; }

		public string Sprache { get; set; }

		public override bool Equals(object obj)
		{
			var andere = obj as ServerParameter;
			return andere != null
				&& Mandant == andere.Mandant
				&& Editor == andere.Editor
				&& UserId == andere.UserId
				&& Filiale == andere.Filiale
				&& Ursprung == andere.Ursprung
				&& Sprache == andere.Sprache;
		}

		public override int GetHashCode()
		{
			return (Mandant, Editor, UserId, Filiale, Ursprung, Sprache).GetHashCode();
		}
	}
}
