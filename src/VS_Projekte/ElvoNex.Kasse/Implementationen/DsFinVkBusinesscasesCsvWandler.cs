/*
 * Maps one business-case export record onto its CSV row object by overriding _Wandle of
 * CsvWandlerBasis. Values are copied field by field, and only the creation date is turned into
 * text here.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Implementationen
{
	/// <summary>
	/// Von <see cref="DsFinVkExportBusinesscases"/> nach <see cref="DsFinVkBusinesscasesCsv"/>
	/// </summary>
	public class DsFinVkBusinesscasesCsvWandler : CsvWandlerBasis<DsFinVkExportBusinesscases, DsFinVkBusinesscasesCsv>
	{
		protected override DsFinVkBusinesscasesCsv _Wandle(DsFinVkExportBusinesscases exportBusinesscases)
		{
			// Keykast fills ZNr and UstId fills UstSchluessel. The three amounts are copied
			// unchanged, so DsFinVkBusinesscasesSatzErsteller decides how they are formatted. This
			// override does not check for a null record, unlike the other mappers.
			return new DsFinVkBusinesscasesCsv
			{
				ZKasseId = exportBusinesscases.KassenId,
				ZErstellung = exportBusinesscases.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
				ZNr = exportBusinesscases.Keykast,
				GvTyp = exportBusinesscases.GeschaeftsvorfallArtTyp,
				GvName = exportBusinesscases.GeschaeftsvorfallArtName,
				AgenturId = exportBusinesscases.AgenturId,
				UstSchluessel = exportBusinesscases.UstId,
				Bruttoumsatz = exportBusinesscases.Bruttoumsatz,
				Nettoumsatz = exportBusinesscases.Nettoumsatz,
				Umsatzsteuer = exportBusinesscases.Umsatzsteuer,
			};
		}
	}
}
