/*
 * Service contract for ExportKassenJournal; besides the table operations it offers an export that
 * reports errors as a FehlerObjekt.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst des Kassenjournal-Exports.
    /// </summary>
    [ServiceContract]
    public interface IExportKassenJournalService : IImplementation<ExportKassenJournal>
    {
        [OperationContract]
        FehlerObjekt Exportiere(ServerParameter serverParameter, ExportKassenJournal parameter);
    }
}
