/*
 * Runs the cash journal export against the till's database connection. Exportiere remembers the
 * current connection and switches to the till connection. It then calls the export service with an
 * empty ServerParameter, restores the connection and reports success when the returned error
 * object has no error.
 */
using System.ServiceModel;

using ElvoNex.Kasse;
using GlobaleDefinitionen;

namespace Implementationen
{
  public class ExportKassenjournalDurchfuehrer : KasseOdbcVerbindungBasis, IExportKassenjournalDurchfuehrer
  {
    #region Felder und Properties

    private readonly IExportKassenJournalService _ExportKassenJournalService;

    #endregion


    #region Konstruktoren

    public ExportKassenjournalDurchfuehrer()
      : this(new ExportKassenJournalImplementation())
    {}

    public ExportKassenjournalDurchfuehrer(IExportKassenJournalService exportKassenJournalService)
    {
      _ExportKassenJournalService = exportKassenJournalService;
    }

    #endregion


    #region IExportKassenjournalDurchfuehrer Members

    public bool Exportiere(ExportKassenJournal parameter)
    {
      _MerkeEingestellteDbVerbindung();
      _SetzeDbVerbindungFuerKasse();

      FehlerObjekt fehlerObjekt = _ExportKassenJournalService.Exportiere(new ServerParameter(), parameter);

      _SetzeDbVerbindungZurueck();

      return !fehlerObjekt.HatFehler();
    }

    #endregion


    /// <summary>
    /// Forwards the database access to the export service only when one is set.
    /// </summary>
    protected override void _InitialisiereImplementation()
    {
      if (_ExportKassenJournalService == null) return;

      _ExportKassenJournalService.InitialisiereImplementation(_DbZugriff);
    }
  }
}
