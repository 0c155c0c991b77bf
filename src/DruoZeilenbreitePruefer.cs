/*
 * Checks whether the resolved header or footer lines of a print configuration fit a given width,
 * and builds an error text naming those that don't. Each check stores its parameters and clears
 * the collected line list. It then creates a resource manager for the server's language and loads
 * master data. Each of the five lines is resolved and measured, and the number of every too-wide
 * line is appended to a comma-separated list. That list decides both the boolean result and the
 * error text, read from FehlertextBonkopf or FehlertextBonfuss after the matching check.
 */
using System;

using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Kasse
{
  public class DruoZeilenbreitePruefer : IDruoZeilenbreitePruefer
  {
    #region Felder

    private readonly IDruoStammdatenService _StammdatenService;
    private readonly IDruoTextbausteinAufloeser _TextbausteinAufloeser;
    /// <summary>
    /// Replaced at the start of every check by _ErstelleResourcenManager, so a manager given to a
    /// constructor is overwritten before any of its texts are read.
    /// </summary>
    protected IWinWaResourcenManager _ResourcenManager;

    #endregion

    #region Eigenschaften

    #region serverParameter

    private ServerParameter _ServerParameter;

    #endregion

    #region druckoptionen

    private Druo _Druckoptionen;

    #endregion

    #region zeilenBreite

    private int _Zeilenbreite;

    #endregion

    #region stammdaten

    private DruoStammdaten _Stammdaten;

    #endregion

    #region zeilenMitZuGrosserBreite

    /// <summary>
    /// Comma-separated numbers of too-wide lines, for example "2, 5"; empty means every checked
    /// line fits.
    /// </summary>
    private string _ZeilenMitZuGrosserBreite;

    private bool _AlleZeilenbreitenSindGueltig
    {
      get { return string.IsNullOrEmpty(_ZeilenMitZuGrosserBreite); }
    }

    #endregion

    #region FehlertextBonkopf

    private string _FehlertextBonkopf;

    /// <summary>
    /// Set by PruefeBreiteBonkopf: empty when all header lines fit, otherwise the formatted error
    /// text.
    /// </summary>
    public string FehlertextBonkopf
    {
      get { return _FehlertextBonkopf; }
      set { _FehlertextBonkopf = value; }
    }

    #endregion

    #region FehlertextBonfuss

    private string _FehlertextBonfuss;

    public string FehlertextBonfuss
    {
      get { return _FehlertextBonfuss; }
      set { _FehlertextBonfuss = value; }
    }

    #endregion

    #endregion


    #region Konstruktoren

    public DruoZeilenbreitePruefer()
      : this(new DruoStammdatenImplementation(), new DruoTextbausteinAufloeser())
    {
      _ResourcenManager = WinWaResourcenManager.ErstelleResourcenManager("DE");
    }

    public DruoZeilenbreitePruefer(IDruoStammdatenService stammdatenService, IDruoTextbausteinAufloeser textbausteinAufloeser)
    {
      _StammdatenService = stammdatenService;
      _TextbausteinAufloeser = textbausteinAufloeser;
    }

    public DruoZeilenbreitePruefer(
      IDruoStammdatenService stammdatenService,
      IDruoTextbausteinAufloeser textbausteinAufloeser,
      IWinWaResourcenManager resourcenManager)
    {
      _StammdatenService = stammdatenService;
      _TextbausteinAufloeser = textbausteinAufloeser;
      _ResourcenManager = resourcenManager;
    }

    #endregion


    #region IDruoZeilenbreitePruefer Members

    /// <summary>
    /// Returns true when no header line is wider than the width; a width of zero is checked as 42.
    /// </summary>
    public bool PruefeBreiteBonkopf(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
    {
      return _PruefeBreiteBonkopf(serverParameter, druckoptionen, zeilenBreite);
    }

    public bool PruefeBreiteBonfuss(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
    {
      return _PruefeBreiteBonfuss(serverParameter, druckoptionen, zeilenBreite);
    }

    #endregion


    private bool _PruefeBreiteBonkopf(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
    {
      _InitialisierePruefung(serverParameter, druckoptionen, zeilenBreite);

      _PruefeBreiteBonkopfIn(druckoptionen);

      _FehlertextBonkopf = _ErstelleFehlertext(_ResourcenManager["FolgendeZeilenImBonkopfSindZuBreit"]);

      return _AlleZeilenbreitenSindGueltig;
    }

    private void _PruefeBreiteBonkopfIn(Druo druckoptionen)
    {
      if (_TextIstZuBreit(druckoptionen.bk1, druckoptionen.bk1d))
      {
        _ErweitereZuBreiteZeilenUmZeile("1");
      }

      if (_TextIstZuBreit(druckoptionen.bk2, druckoptionen.bk2d))
      {
        _ErweitereZuBreiteZeilenUmZeile("2");
      }

      if (_TextIstZuBreit(druckoptionen.bk3, druckoptionen.bk3d))
      {
        _ErweitereZuBreiteZeilenUmZeile("3");
      }

      if (_TextIstZuBreit(druckoptionen.bk4, druckoptionen.bk4d))
      {
        _ErweitereZuBreiteZeilenUmZeile("4");
      }

      if (_TextIstZuBreit(druckoptionen.bk5, druckoptionen.bk5d))
      {
        _ErweitereZuBreiteZeilenUmZeile("5");
      }
    }

    private bool _PruefeBreiteBonfuss(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
    {
      _InitialisierePruefung(serverParameter, druckoptionen, zeilenBreite);

      _PruefeBreiteBonfussIn(druckoptionen);

      _FehlertextBonfuss = _ErstelleFehlertext(_ResourcenManager["FolgendeZeilenImBonfussSindZuBreit"]);

      return _AlleZeilenbreitenSindGueltig;
    }

    private void _PruefeBreiteBonfussIn(Druo druckoptionen)
    {
      if (_TextIstZuBreit(druckoptionen.bs1, druckoptionen.bs1d))
      {
        _ErweitereZuBreiteZeilenUmZeile("1");
      }

      if (_TextIstZuBreit(druckoptionen.bs2, druckoptionen.bs2d))
      {
        _ErweitereZuBreiteZeilenUmZeile("2");
      }

      if (_TextIstZuBreit(druckoptionen.bs3, druckoptionen.bs3d))
      {
        _ErweitereZuBreiteZeilenUmZeile("3");
      }

      if (_TextIstZuBreit(druckoptionen.bs4, druckoptionen.bs4d))
      {
        _ErweitereZuBreiteZeilenUmZeile("4");
      }

      if (_TextIstZuBreit(druckoptionen.bs5, druckoptionen.bs5d))
      {
        _ErweitereZuBreiteZeilenUmZeile("5");
      }
    }

    private bool _TextIstZuBreit(string text, bool doppelteBreite)
    {
      text = _TextbausteinAufloeser.LoeseAuf(text, _Stammdaten);

      int textBreite = _ErmittleTextbreite(text, doppelteBreite);

      return textBreite > _Zeilenbreite;
    }

    /// <summary>
    /// Leading and trailing spaces are ignored, and double-width lines count two columns per
    /// character. A 22-character double-width text measures 44 and fails width 42. At 21 characters
    /// it measures 42 and passes, since only a width strictly above the limit counts.
    /// </summary>
    private int _ErmittleTextbreite(string text, bool doppelteBreite)
    {
      if (!doppelteBreite)
      {
        return text.Trim()
          .Length;
      }

      return text.Trim()
        .Length*2;
    }

    private void _ErweitereZuBreiteZeilenUmZeile(string zeile)
    {
      // The first number starts the list; later ones follow after a comma and a space.
      _ZeilenMitZuGrosserBreite = string.IsNullOrEmpty(_ZeilenMitZuGrosserBreite)
                                    ? zeile
                                    : _ZeilenMitZuGrosserBreite + ", " + zeile;
    }

    private string _ErstelleFehlertext(string text)
    {
      // Returning empty here means the resource template is formatted only when at least one line
      // failed.
      if (_AlleZeilenbreitenSindGueltig)
      {
        return string.Empty;
      }

      // The template's placeholders receive, in order, the options' drname, the width and the line
      // list.
      return string.Format(text,
                           _Druckoptionen.drname,
                           _Zeilenbreite,
                           _ZeilenMitZuGrosserBreite);
    }

    private void _InitialisierePruefung(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
    {
      if (serverParameter == null) throw new ArgumentNullException("serverParameter");
      if (druckoptionen == null) throw new ArgumentNullException("druckoptionen");

      // Only zero falls back to 42 characters; any other value, negatives included, is kept.
      if (zeilenBreite == 0)
      {
        zeilenBreite = 42;
      }

      _ServerParameter = serverParameter;
      _Druckoptionen = druckoptionen;
      _Zeilenbreite = zeilenBreite;
      // Clearing the list here keeps line numbers from an earlier check out of this result.
      _ZeilenMitZuGrosserBreite = string.Empty;
      _FehlertextBonkopf = string.Empty;

      // Manager and master data are fetched after the fields are set, since both read the stored
      // server parameters and options.
      _ResourcenManager = _ErstelleResourcenManager(_ServerParameter);

      _ErmittleStammdaten();
    }

    private void _ErmittleStammdaten()
    {
      _Stammdaten = _StammdatenService.ErmittleStammdaten(_ServerParameter, _Druckoptionen.druo_key_fili,
                                                          _Druckoptionen.druo_kasse);
    }

    /// <summary>
    /// Virtual, so a derived class can supply another manager; by default the language comes from
    /// the server parameters.
    /// </summary>
    protected virtual IWinWaResourcenManager _ErstelleResourcenManager(ServerParameter serverParameter)
    {
      return WinWaResourcenManager.ErstelleResourcenManager(serverParameter.Sprache);
    }
  }
}
