/*
 * Exports a till's cash journal for a branch and period into a fresh timestamped directory,
 * optionally adds DSFinV-K export files, and zips the directory. Exportiere fixes the order:
 * branch number, then export directory (its name uses the branch), then the smallest cash-start
 * key, then the journal export. The DSFinV-K export runs only when that key is positive, with
 * parameters built from the same state. Only when neither step reported an error is the directory
 * packed and the zip path returned in EingefuegterSchluessel. Branch number and paths are kept in
 * fields between these steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;

using ElvoNex.Datenzugriff;
using ElvoNex.Kasse;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Implementationen;
using ElvoNex.Tools;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.Fabriken;

using FiliImplementation = Implementationen.Kasse.FiliImplementation;
using IFiliService = GlobaleDefinitionen.Kasse.IFiliService;

namespace Implementationen
{
  public class ExportKassenJournalImplementation : ImplementationenBasis<ExportKassenJournal, IExportKassenJournalMapper>,
                                                   IExportKassenJournalService
  {
    #region Felder und Properties

    /// <summary>
    /// Serves both as the prefix of the export directory name and as the subfolder that receives
    /// the journal file.
    /// </summary>
    private const string _Unterverzeichnis = "Kassenjournal";

    private readonly IKajoExportDurchfuehrer _KajoExportDurchfuehrer;
    private readonly IOptiService _OptiService;
    private readonly IKajsService _KajsService;
    private readonly IFiliService _FiliService;
    private readonly IDsFinVkExportErsteller _DsFinVkExportErsteller;
    private readonly IDateiZipper _DateiZipper;
    private decimal _Filiale;
    private string _Transferpfad;
    private string _Exportverzeichnis;

    /// <summary>
    /// Produces the timestamp in the directory name; being internal and assignable, it can be
    /// replaced within the assembly by a fixed value.
    /// </summary>
    internal Func<string> _DatumUhrzeitAlsString = () => DateTime.Now.ToString("yyyyMMddHHmmss");

    #endregion


    #region Konstruktoren

    public ExportKassenJournalImplementation()
      : this(new KajoExportDurchfuehrer(), new OptiImplementation(), new KajsImplementation(), new FiliImplementation(), new DsFinVkExportErsteller(),
             new DateiZipper())
    {}

    public ExportKassenJournalImplementation(IKajoExportDurchfuehrer kajoExportDurchfuehrer,
                                             IOptiService optiService, IKajsService kajsService, IFiliService filiService,
                                             IDsFinVkExportErsteller dsFinVkExportErsteller, IDateiZipper dateiZipper)
      : base(new ExportKassenJournalMapper())
    {
      _KajoExportDurchfuehrer = kajoExportDurchfuehrer;
      _OptiService = optiService;
      _KajsService = kajsService;
      _FiliService = filiService;
      _DsFinVkExportErsteller = dsFinVkExportErsteller;
      _DateiZipper = dateiZipper;
    }

    /// <summary>
    /// Creates the journal exporter, option service and till-start service itself; only the branch
    /// service, DSFinV-K creator and zipper are injected.
    /// </summary>
    public ExportKassenJournalImplementation(IExportKassenJournalMapper mapper, IFiliService filiService,
                                             IDsFinVkExportErsteller dsFinVkExportErsteller, IDateiZipper dateiZipper)
      : base(mapper)
    {
      _KajoExportDurchfuehrer = new KajoExportDurchfuehrer();
      _OptiService = new OptiImplementation();
      _KajsService = new KajsImplementation();
      _FiliService = filiService;
      _DsFinVkExportErsteller = dsFinVkExportErsteller;
      _DateiZipper = dateiZipper;
    }

    public ExportKassenJournalImplementation(IExportKassenJournalMapper mapper, IDbSessionFactory sessionFactory,
                                             IFiliService filiService, IDsFinVkExportErsteller dsFinVkExportErsteller,
                                             IDateiZipper dateiZipper)
      : base(mapper, sessionFactory)
    {
      _KajoExportDurchfuehrer = new KajoExportDurchfuehrer();
      _OptiService = new OptiImplementation();
      _KajsService = new KajsImplementation();
      _FiliService = filiService;
      _DsFinVkExportErsteller = dsFinVkExportErsteller;
      _DateiZipper = dateiZipper;
    }

    #endregion


    /// <summary>
    /// Passes the database access on to the option, till-start and branch services; the journal
    /// exporter, DSFinV-K creator and zipper receive none here.
    /// </summary>
    public override void InitialisiereImplementation(IDbZugriff dbZugriff)
    {
      base.InitialisiereImplementation(dbZugriff);

      _OptiService.InitialisiereImplementation(dbZugriff);
      _KajsService.InitialisiereImplementation(dbZugriff);
      _FiliService.InitialisiereImplementation(dbZugriff);
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public FehlerObjekt Exportiere(ServerParameter serverParameter, ExportKassenJournal parameter)
    {
      try
      {
        _ErmittleFiliale(serverParameter, parameter);
        _ErmittleExportverzeichnis(serverParameter, parameter);
        _ErmittleUndUebernehmeKleinstenKassenstartAusKassenstammdaten(serverParameter, parameter);

        FehlerObjekt fehlerObjekt = _ExportiereKassenjournal(serverParameter, parameter);

        // A key of zero or less skips the DSFinV-K export; otherwise its errors are merged into
        // the journal's error object.
        if (parameter.KleinsterKeyKast > 0)
        {
          fehlerObjekt.AddRange(_ExportiereDsFinVk(serverParameter, parameter));
        }

        if (!fehlerObjekt.HatFehler())
        {
          // On success this carries the zip path, or null when no archive was created.
          fehlerObjekt.EingefuegterSchluessel = _PackeExport();
        }

        return fehlerObjekt;
      }
      catch (Exception ex)
      {
        // Any exception is logged and then returned as an error object holding its full text. A
        // null server parameter is replaced by an empty one so a user id can be read.
        ElvoNex.LogSchreiber.SchreibeException(ex, (serverParameter ?? new ServerParameter()).UserId, "IPOS");
        return new FehlerObjekt(ex.ToString(), null);
      }
    }

    private FehlerObjekt _ExportiereKassenjournal(ServerParameter serverParameter, ExportKassenJournal parameter)
    {
      // Rewrites parameter.Dateiname to sit in the journal subfolder of the export directory
      // before the exporter reads it.
      _ErmittleExportdatei(parameter);

      bool exportiert = _KajoExportDurchfuehrer.Exportiere(serverParameter, parameter);

      if (!exportiert)
      {
        return new FehlerObjekt("Fehler beim Erstellen des Kassenjournals", null);
      }

      return new FehlerObjekt();
    }

    private FehlerObjekt _ExportiereDsFinVk(ServerParameter serverParameter, ExportKassenJournal parameter)
    {
      IDsFinVkParameter dsFinVkParameter = _WandleExportKassenjournal(serverParameter, parameter);

      bool exportErstellt = _DsFinVkExportErsteller.ErstelleExporte(dsFinVkParameter);

      if (!exportErstellt)
      {
        // The creator's own error object is returned, so its details reach the caller unchanged.
        return _DsFinVkExportErsteller.Fehler;
      }

      return new FehlerObjekt();
    }

    private string _PackeExport()
    {
      _DateiZipper.Verzeichnis = _Exportverzeichnis;
      // The enum is cast to its ordinal, None being 0, so reordering its members changes the value
      // handed to the zipper.
      _DateiZipper.Kompressionsmethode = (short) _KompressionsMethod.None;

      _DateiZipper.PackeVerzeichnis();

      if (!_DateiZipper.ArchiveErstellt)
      {
        return null;
      }

      return _ErmittleDateinamen();
    }

    private string _ErmittleDateinamen()
    {
      // Joins the zipper's archive name to the transfer path.
      return Path.Combine(_Transferpfad, _DateiZipper.ZipDateiName);
    }

    private IDsFinVkParameter _WandleExportKassenjournal(ServerParameter serverParameter, ExportKassenJournal parameter)
    {
      return new DsFinVkParameter
               {
                 ServerParameter = serverParameter,
                 Mandant = _ServerParameterSindLeer(serverParameter) ? (byte) 1 : serverParameter.Mandant,
                 KeyFili = parameter.KeyFili,
                 Filiale = _Filiale,
                 Kasse = parameter.KassenNr,
                 DatumVon = parameter.DatumVon,
                 DatumBis = parameter.DatumBis,
                 Pfad = _Exportverzeichnis,
                 DezimalTrennzeichen = parameter.Dezimaltrennzeichen,
                 GroesserGleichKeyKast = parameter.KleinsterKeyKast
               };
    }

    private void _ErmittleFiliale(ServerParameter serverParameter, ExportKassenJournal parameter)
    {
      List<Filterkriterium> filter = Filterkriterium.FilterkriterienFuer<Fili>(
        Filtertyp.Und, Operator.Gleich, f => f.fili_key_fili, parameter.KeyFili);

      // Null or default-equal server parameters select the injected branch service with Mandant 1.
      // Otherwise a branch service from the master-data factory is queried with the caller's
      // parameters. Either way the result is 0 when no branch matches the key, else the first
      // match's fili_fili.
      _Filiale = _ServerParameterSindLeer(serverParameter) ? _ErmittleFilialeAusKasse(filter) : _ErmittleFilialeAusIpos(serverParameter, filter);
    }

    private bool _ServerParameterSindLeer(ServerParameter serverParameter)
    {
      // Compares against a freshly constructed ServerParameter through Equals, so the outcome
      // depends on how that type defines equality.
      return serverParameter == null || serverParameter.Equals(new ServerParameter());
    }

    private decimal _ErmittleFilialeAusKasse(List<Filterkriterium> filter)
    {
      var filialen = _FiliService.HoleAlleFuerFilter(new ServerParameter { Mandant = 1 }, filter);

      if (!filialen.HatElemente())
      {
        return 0;
      }

      return filialen.First()
        .fili_fili;
    }

    private decimal _ErmittleFilialeAusIpos(ServerParameter serverParameter, List<Filterkriterium> filter)
    {
      GlobaleDefinitionen.IFiliService filiService = StammdatenFabrik.Invoke().Erzeuge<GlobaleDefinitionen.IFiliService>();

      var filialen = filiService.HoleAlleFuerFilter(serverParameter, filter);

      if (!filialen.HatElemente())
      {
        return 0;
      }

      return filialen.First()
        .fili_fili;
    }

    private void _ErmittleUndUebernehmeKleinstenKassenstartAusKassenstammdaten(
      ServerParameter serverParameter, ExportKassenJournal parameter)
    {
      parameter.KleinsterKeyKast = _KajsService.ErmittleKleinstenKassenstartFuerKassenjournal(serverParameter, parameter);
    }

    private void _ErmittleExportdatei(ExportKassenJournal parameter)
    {
      parameter.Dateiname = Path.Combine(_Exportverzeichnis, _Unterverzeichnis, parameter.Dateiname);
    }

    private void _ErmittleExportverzeichnis(ServerParameter serverParameter, ExportKassenJournal parameter)
    {
      // A non-empty Dateipfad wins; otherwise the path comes from option 5002.
      _Transferpfad = !string.IsNullOrEmpty(parameter.Dateipfad) ? parameter.Dateipfad : _OptiService.HoleStringWert(serverParameter, 5002);

      _Exportverzeichnis = _ErstelleUnterverzeichnis(parameter);
    }

    private string _ErstelleUnterverzeichnis(ExportKassenJournal parameter)
    {
      // Example: branch value 12 and till 3 give Kassenjournal.12.3.<yyyyMMddHHmmss> under the
      // transfer path, so each call gets its own directory unless two start within the same
      // second.
      string unterverzeichnis = _Unterverzeichnis + "." + _Filiale + "." + parameter.KassenNr + "." + _DatumUhrzeitAlsString();

      return Path.Combine(_Transferpfad, unterverzeichnis);
    }


    private enum _KompressionsMethod
    {
      None,
      Deflate,
      BZip2
    }
  }
}
