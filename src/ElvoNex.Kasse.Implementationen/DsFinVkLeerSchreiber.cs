/*
 * Produces the CSV file of a table the register does not keep, without data. The converter turns
 * any record into a DsFinVkLeerCsv with an empty field, and the line builder returns an empty
 * string for it. The file name is fixed at construction, so one instance serves exactly one table.
 */
using System.IO;
using System.Text;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Datenzugriff;
using ElvoNex.Tools.CsvExport;
using Implementationen;

namespace ElvoNex.Kasse.Implementationen
{
    /// <summary>
    /// Schreibt eine DSFinV-K-Datei ohne Zeilen (Tabellen, die die Kasse nicht fuehrt): der Satz ist leer,
    /// die Datei entsteht ueber <see cref="CsvExportSchreiberBasis{TExport,TCsv}.SchreibeLeereDateiWennNichtVorhanden"/>.
    /// </summary>
    public class DsFinVkLeerSchreiber :
        CsvExportSchreiberBasis<DsFinVkExportLeer, DsFinVkLeerCsv>,
        IDsFinVkExportSchreiber<DsFinVkExportLeer>
    {
        /// <summary>
        /// Table name plus ".csv"; joined to the export path in InitialisiereCsvExport.
        /// </summary>
        private readonly string _Dateiname;

        public DsFinVkLeerSchreiber(string tabelle) : this(tabelle, new DsFinVkLeerCsvWandler(),
            new DsFinVkLeerSatzErsteller())
        {
        }

        public DsFinVkLeerSchreiber(string tabelle,
            ICsvWandler<DsFinVkExportLeer, DsFinVkLeerCsv> csvExportWandler,
            ICsvExportSatzErsteller<DsFinVkLeerCsv> csvExportSatzErsteller)
            : base(csvExportWandler, csvExportSatzErsteller)
        {
            // For example, tabelle "abc" gives "abc.csv".
            _Dateiname = tabelle + ".csv";
        }

        #region Implementierung IDsFinVkExportSchreiber

        public void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen,
            Encoding encoding)
        {
            // The full target path goes to the base class. The decimal separator and encoding are
            // set afterwards, so this method must run before anything is written.
            BereiteCsvExportUeberTempVerzeichnisVor(Path.Combine(pfad, _Dateiname));
            SetzeDezimaltrennzeichen(dezimalTrennzeichen);
            SetzeEncoding(encoding);
        }
        #endregion
    }

    public class DsFinVkLeerCsvWandler : CsvWandlerBasis<DsFinVkExportLeer, DsFinVkLeerCsv>
    {
        protected override DsFinVkLeerCsv _Wandle(DsFinVkExportLeer export)
        {
            // The input is ignored, so a null record is accepted as well.
            return new DsFinVkLeerCsv { Leer = string.Empty };
        }
    }

    public class DsFinVkLeerSatzErsteller : CsvExportSatzErstellerBasis<DsFinVkLeerCsv>
    {
        public override string ErstelleZeileAus(DsFinVkLeerCsv exportCsv)
        {
            // No field content is ever written, whatever the record holds.
            return string.Empty;
        }
    }
}
