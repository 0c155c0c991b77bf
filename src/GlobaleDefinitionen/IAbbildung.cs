namespace GlobaleDefinitionen
{
	/// <summary>
	/// Abbildung eines Datensatzes.
	/// </summary>
	public interface IAbbildung
	{
		ElementStatus Status { get; set; }
	}
}

namespace GlobaleDefinitionen.Interfaces
{
	/// <summary>
	/// Basis jeder Abbildung.
	/// </summary>
	public interface IAbbildungBasis
	{
	}
}
