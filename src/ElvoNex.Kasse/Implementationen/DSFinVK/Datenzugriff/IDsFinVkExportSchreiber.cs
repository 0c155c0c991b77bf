/*
 * Generic CSV writer for DSFinV-K exports, set up with a path, a decimal separator and a text
 * encoding.
 */
using ElvoNex.Tools.CsvExport;

namespace ElvoNex.Kasse.Datenzugriff
{
    public interface IDsFinVkExportSchreiber<T1>: ICsvExportSchreiber<T1>
    {
        void InitialisiereCsvExport(string pfad, string dezimalTrennzeichen, System.Text.Encoding encoding);
    }
}
