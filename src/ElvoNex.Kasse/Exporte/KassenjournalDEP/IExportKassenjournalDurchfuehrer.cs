/*
 * Runs a cash journal export for the given ExportKassenJournal parameters and returns a success
 * flag.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IExportKassenjournalDurchfuehrer
    {
        bool Exportiere(ExportKassenJournal parameter);
    }
}
