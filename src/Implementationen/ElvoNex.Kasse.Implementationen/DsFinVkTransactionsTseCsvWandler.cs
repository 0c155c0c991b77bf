/*
 * Converts one DsFinVkExportTransaktionenTse into its CSV model, copying fields one to one under
 * the CSV names. Creation date and Anlagedatum are turned into text by DatumAlsStringFuerDsFinVk,
 * and TSE start and end by ToZuluTimeAlsString. Keykast becomes ZNr, BonNr becomes BonId, and the
 * Tse* fields become TseTa* fields.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkTransactionsTseCsvWandler
        : CsvWandlerBasis<DsFinVkExportTransaktionenTse, DsFinVkTransactionsTseCsv>
    {
        protected override DsFinVkTransactionsTseCsv _Wandle(DsFinVkExportTransaktionenTse export)
        {
            // A null export produces a default CSV object instead of an exception, so a row can
            // still be built from it.
            if (export == null) { return new DsFinVkTransactionsTseCsv(); }

            return new DsFinVkTransactionsTseCsv()
            {
                ZKasseId = export.KassenId,
                ZErstellung = export.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
                ZNr = export.Keykast,
                BonId = export.BonNr,
                TseId = export.TseId,
                TseTaNr = export.TseTaNr,
                TseTaStart = export.TseStart.ToZuluTimeAlsString(),
                TseTaEnde = export.TseEnde.ToZuluTimeAlsString(),
                TseTaVorgangsart = export.TseVorgangsart,
                TseTaSigZ = export.TseSigZ,
                TseTaSig = export.TseSig,
                TseTaFehler = export.TseFehler,
                TseTaVorgangsdaten = export.TseVorgangsdaten,
                Anlagedatum = export.Anlagedatum.DatumAlsStringFuerDsFinVk()
            };
        }
    }
}
