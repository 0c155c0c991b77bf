/*
 * Turns one exported TSE record into its CSV row model. Scalar fields are copied, and the creation
 * date is formatted through DatumAlsStringFuerDsFinVk. The certificate string is cut into
 * 1000-character pieces that fill a list of certificate columns.
 */
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkTseCsvWandler : CsvWandlerBasis<DsFinVkExportTse, DsFinVkTseCsv>
    {
        protected override DsFinVkTseCsv _Wandle(DsFinVkExportTse exportTse)
        {
            var tseCsv = new DsFinVkTseCsv
            {
                ZKasseId = exportTse.KassenId,
                ZErstellung = exportTse.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
                ZNr = exportTse.Keykast,
                TseId = exportTse.Id,
                TseSerial = exportTse.Serial,
                TseSigAlgo = exportTse.SigAlgo,
                TseZeitformat = exportTse.Zeitformat,
                TsePdEncoding = exportTse.PdEncoding,
                TsePublicKey = exportTse.PublicKey,
                TseZertifikat = new List<string>()
            };
            _TrageZertifikatEin(tseCsv, exportTse);

            return tseCsv;
        }

        private void _TrageZertifikatEin(DsFinVkTseCsv tseCsv, DsFinVkExportTse exportTse)
        {
            // The column count comes from ZertifikatLaenge, not from the string's real length. For
            // example, 2500 gives ceil(2.5) = 3 columns, and 0 gives none.
            var anzahlIntervalle = Convert.ToInt16(Math.Ceiling(exportTse.ZertifikatLaenge / Convert.ToDouble(1000)));
            var zertifikatschluesselteile = _Zertifikatssplitter(exportTse.Zertifikat, 1000).ToArray();
            for (int i = 0; i < anzahlIntervalle; i++)
            {
                // Slots without a matching piece get an empty string. For example, a
                // 1200-character certificate with length 2500 yields 1000, 200 and one empty
                // entry. Pieces beyond the slot count are dropped.
                if (i < zertifikatschluesselteile.Length)
                {
                    tseCsv.TseZertifikat.Add(zertifikatschluesselteile[i]);
                }
                else
                {
                    tseCsv.TseZertifikat.Add(string.Empty);
                }
            }
        }

        /// <summary>
        /// Lazily yields consecutive pieces of at most maxChunkSize characters, with the last one
        /// possibly shorter. An empty string yields nothing.
        /// </summary>
        private IEnumerable<string> _Zertifikatssplitter(string str, int maxChunkSize)
        {
            for (int i = 0; i < str.Length; i += maxChunkSize)
                yield return str.Substring(i, Math.Min(maxChunkSize, str.Length - i));
        }
    }
}
