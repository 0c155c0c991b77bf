using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Maximale Laenge eines Textfeldes in der Datenbank.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class StringLaengeAttribute : Attribute
	{
		public StringLaengeAttribute(int laenge)
		{
			Laenge = laenge;
		}

		public int Laenge { get; }
	}
}
