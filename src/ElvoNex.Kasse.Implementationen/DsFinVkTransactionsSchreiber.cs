/*
 * Writes the DSFinV-K file transactions.csv. The converter maps each export record onto a CSV
 * record, with dates turned into DSFinV-K strings. The record builder then formats it into one
 * semicolon-separated line, which the base class collects and appends in blocks. Output goes to a
 * temporary directory, so the file reaches its target folder only when VerschiebeCsvExport runs
 * after all rows are written.
 */
using System.Globalization;
using System.IO;
using System.Text;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using ElvoNex.Tools.CsvExport;
using Implementationen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Kasse.Implementationen
{
    public class DsFinVkTransactionsSchreiber :
        CsvExportSchreiberBasis<DsFinVkExportTransactions, DsFinVkTransactionsCsv>,
        IDsFinVkExportSchreiber<DsFinVkExportTransactions>
    {
        /// <summary>
        /// Name of the file in the export folder; the temporary copy carries the same name.
        /// </summary>
        private const string _Dateiname = "transactions.csv";

        /// <summary>
        /// Default wiring with this file's converter and record builder.
        /// </summary>
        public DsFinVkTransactionsSchreiber() : this(new DsFinVkTransactionsCsvWandler(),
            new DsFinVkTransactionsSatzErsteller())
        {
        }

        public DsFinVkTransactionsSchreiber(
            ICsvWandler<DsFinVkExportTransactions, DsFinVkTransactionsCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkTransactionsCsv> csvExportSatzErsteller)
            : base(csvExportWandler, csvExportSatzErsteller)
        {
        }

        #region Implementierung IDsFinVkExportSchreiber

        /// <summary>
        /// Must run before the first row: it drops pending rows and any earlier temporary
        /// directory, and aims output at a new temporary file. The separator passed here is
        /// ignored, because the record builder sets its own number format in its constructor and
        /// the base class keeps any format it did not adopt itself.
        /// </summary>
        public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen,
            Encoding encoding)
        {
            BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            SetzeEncoding(encoding);
        }
        #endregion
    }

    public class DsFinVkTransactionsCsvWandler : CsvWandlerBasis<DsFinVkExportTransactions, DsFinVkTransactionsCsv>
    {
        protected override DsFinVkTransactionsCsv _Wandle(DsFinVkExportTransactions export)
        {
            // A null record yields an empty CSV record, so the builder still produces a full line
            // of empty texts and zeros.
            if (export == null)
            {
                return new DsFinVkTransactionsCsv();
            }

            return new DsFinVkTransactionsCsv
            {
                ZKasseId = export.KassenId,
                ZErstellung = export.Erstellungsdatum.DatumAlsStringFuerDsFinVk(),
                ZNr = export.Keykast,
                BonId = export.BonId,
                BonNummer = export.BonNummer,
                BonTyp = export.BonTyp,
                BonName = export.BonName,
                TerminalId = export.TerminalId,
                BonStorno = export.BonStorno,
                BonStart = export.BonStart.DatumAlsStringFuerDsFinVk(),
                BonEnde = export.BonEnde.DatumAlsStringFuerDsFinVk(),
                BedienerId = export.BedienerId,
                BedienerName = export.BedienerName,
                Bruttoumsatz = export.Bruttoumsatz,
                KundeName = export.KundeName,
                KundeId = export.KundeId,
                KundeTyp = export.KundeTyp,
                KundeStrasse = export.KundeStrasse,
                KundePlz = export.KundePlz,
                KundeOrt = export.KundeOrt,
                KundeLand = export.KundeLand,
                KundeUstId = export.KundeUstId,
                BonNotiz = export.BonNotiz
            };
        }
    }

    public class DsFinVkTransactionsSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkTransactionsCsv>
    {
        /// <summary>
        /// 23 placeholders, one per argument below; the argument order decides the column order.
        /// </summary>
        private const string _CsvZeile =
            "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12};{13};{14};{15};{16};{17};{18};{19};{20};{21};{22}";

        public DsFinVkTransactionsSatzErsteller()
        {
            // Fixed point as decimal separator. With format 0.00 an amount of 1234.5 becomes
            // 1234.50 and no group separator appears.
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ","
            };
        }

        public override string ErstelleZeileAus(DsFinVkTransactionsCsv exportCsv)
        {
            // With this substitution the method never returns an empty string, so _FuegeZeileAn
            // never skips a transactions line.
            if (exportCsv == null)
            {
                exportCsv = new DsFinVkTransactionsCsv();
            }

            // Texts are quoted with inner quotes doubled, so a"b becomes "a""b"; numbers stay
            // unquoted.
            return string.Format(_CsvZeile,
                _FormatiereString(exportCsv.ZKasseId),
                _FormatiereString(exportCsv.ZErstellung),
                _FormatiereInt(exportCsv.ZNr),
                _FormatiereString(exportCsv.BonId),
                _FormatiereInt(exportCsv.BonNummer),
                _FormatiereString(exportCsv.BonTyp),
                _FormatiereString(exportCsv.BonName),
                _FormatiereString(exportCsv.TerminalId),
                _FormatiereString(exportCsv.BonStorno),
                _FormatiereString(exportCsv.BonStart),
                _FormatiereString(exportCsv.BonEnde),
                _FormatiereInt(exportCsv.BedienerId),
                _FormatiereString(exportCsv.BedienerName),
                _FormatiereDecimal(exportCsv.Bruttoumsatz),
                _FormatiereString(exportCsv.KundeName),
                _FormatiereInt(exportCsv.KundeId),
                _FormatiereString(exportCsv.KundeTyp),
                _FormatiereString(exportCsv.KundeStrasse),
                _FormatiereString(exportCsv.KundePlz),
                _FormatiereString(exportCsv.KundeOrt),
                _FormatiereString(exportCsv.KundeLand),
                _FormatiereString(exportCsv.KundeUstId),
                _FormatiereString(exportCsv.BonNotiz));
        }
    }
}
