using System;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Fabriken;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	public interface IFabrikTestEinzeln { string Name { get; } }

	public class FabrikTestEinzeln : IFabrikTestEinzeln { public string Name => "geladen"; }

	public interface IFabrikTestRegistriert { string Name { get; } }

	public class FabrikTestRegistriertA : IFabrikTestRegistriert { public string Name => "A"; }

	public class FabrikTestRegistriertB : IFabrikTestRegistriert { public string Name => "B"; }

	public interface IFabrikTestOhneImplementation { }

	public class StammdatenFabrikTests
	{
		[Fact]
		public void Invoke_gibt_immer_dieselbe_Fabrik()
		{
			Assert.Same(StammdatenFabrik.Invoke(), StammdatenFabrik.Invoke());
		}

		[Fact]
		public void Erzeuge_findet_die_eine_geladene_Implementation_und_erzeugt_jedes_Mal_eine_neue()
		{
			var erste = StammdatenFabrik.Invoke().Erzeuge<IFabrikTestEinzeln>();
			var zweite = StammdatenFabrik.Invoke().Erzeuge<IFabrikTestEinzeln>();

			Assert.IsType<FabrikTestEinzeln>(erste);
			Assert.NotSame(erste, zweite);
		}

		[Fact]
		public void Erzeuge_verlangt_bei_mehreren_Implementationen_eine_Registrierung_und_nimmt_dann_diese()
		{
			var fabrik = StammdatenFabrik.Invoke();
			var ex = Assert.Throws<InvalidOperationException>(() => fabrik.Erzeuge<IFabrikTestRegistriert>());
			Assert.Contains("FabrikTestRegistriertA", ex.Message);

			fabrik.Registriere<IFabrikTestRegistriert, FabrikTestRegistriertB>();
			Assert.Equal("B", fabrik.Erzeuge<IFabrikTestRegistriert>().Name);

			fabrik.Registriere<IFabrikTestRegistriert>(() => new FabrikTestRegistriertA());
			Assert.Equal("A", fabrik.Erzeuge<IFabrikTestRegistriert>().Name);
		}

		[Fact]
		public void Erzeuge_meldet_eine_fehlende_Implementation_mit_dem_Namen_der_Schnittstelle()
		{
			var ex = Assert.Throws<InvalidOperationException>(() => StammdatenFabrik.Invoke().Erzeuge<IFabrikTestOhneImplementation>());
			Assert.Contains(typeof(IFabrikTestOhneImplementation).FullName, ex.Message);
		}
	}
}
