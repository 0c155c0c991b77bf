using System;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	public class GutscheinValidatorTests
	{
		private static Guts _Gutschein()
		{
			return new Guts
			{
				guts_nummer = "GS1001",
				guts_betrag_erstellt = 25m,
				guts_gueltig_von = new DateTime(2024, 1, 1),
				guts_gueltig_bis = new DateTime(2024, 12, 31)
			};
		}

		[Fact]
		public void Ein_vollstaendiger_Gutschein_hat_keine_Fehler()
		{
			Assert.False(new GutscheinValidator().Validate(_Gutschein()).HatFehler());

			var ohneEnde = _Gutschein();
			ohneEnde.guts_gueltig_bis = null;
			Assert.False(new GutscheinValidator().Validate(ohneEnde).HatFehler());
		}

		[Fact]
		public void Fehlende_Nummer_negativer_Betrag_und_verdrehte_Gueltigkeit_werden_gemeldet()
		{
			var guts = _Gutschein();
			guts.guts_nummer = " ";
			guts.guts_betrag_erstellt = -1m;
			guts.guts_gueltig_bis = new DateTime(2023, 12, 31);

			var fehler = new GutscheinValidator().Validate(guts);

			Assert.Equal(3, fehler.Fehlermeldungen.Count);
			Assert.All(fehler.Fehlermeldungen, f => Assert.Equal("GutscheinValidator", f.ImplementationsTyp));
		}

		[Fact]
		public void Kein_Gutschein_ist_ein_Fehler()
		{
			Assert.Single(new GutscheinValidator().Validate(null).Fehlermeldungen);
		}
	}
}
