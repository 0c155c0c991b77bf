/*
 * Builds text previews of a receipt's header and footer lines and returns the stored header or
 * footer graphic. Each public method first stores the server parameters, print options and width
 * in fields, then loads master data for the options' branch and till. The lookup must come second
 * because it reads those fields. Each of the five header lines (bk1 to bk5) or footer lines (bs1
 * to bs5) then passes through _ErstelleVorschauFuer. Fields are overwritten on every call, so an
 * instance holds only its latest call's state.
 */
using System;
using System.Collections.Generic;

using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen;

namespace ElvoNex.Kasse
{
  public class DruoVorschauErsteller : IDruoVorschauErsteller
  {
    #region Felder

    /// <summary>
    /// Supplies the master data that placeholders in the option texts are resolved against.
    /// </summary>
    private readonly IDruoStammdatenService _StammdatenService;
    private readonly IDruoTextbausteinAufloeser _TextbausteinAufloeser;

    #endregion

    #region Eigenschaften

    #region serverParameter

    private ServerParameter _ServerParameter;

    #endregion

    #region druckoptionen

    private Druo _Druckoptionen;

    #endregion

    #region zeilenbreite

    /// <summary>
    /// Target width in characters, stored as passed, so zero is not replaced by a default here.
    /// </summary>
    private int _Zeilenbreite;

    #endregion

    #region stammdaten

    private DruoStammdaten _Stammdaten;

    #endregion

    #endregion


    #region Konstruktoren

    public DruoVorschauErsteller()
      : this(new DruoStammdatenImplementation(), new DruoTextbausteinAufloeser())
    {}

    public DruoVorschauErsteller(
      IDruoStammdatenService stammdatenService,
      IDruoTextbausteinAufloeser textbausteinAufloeser)
    {
      _StammdatenService = stammdatenService;
      _TextbausteinAufloeser = textbausteinAufloeser;
    }

    #endregion


    #region IDruoVorschauErsteller Members

    #region ErstelleVorschauFuerBonkopf

    public IList<string> ErstelleVorschauFuerBonkopf(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite = 42)
    {
      _UebernehmeParameterUndErmittleStammdaten(serverParameter, druckoptionen, zeilenBreite);

      return _ErstelleVorschauFuerBonkopf();
    }

    private IList<string> _ErstelleVorschauFuerBonkopf()
    {
      List<string> vorschau = new List<string>();

      // Each triple is one line's text, its alignment code (a suffix) and its spacing count (v
      // suffix).
      vorschau.AddRange(_ErstelleVorschauFuer(_Druckoptionen.bk1, _Druckoptionen.bk1a, _Druckoptionen.bk1v));
      vorschau.AddRange(_ErstelleVorschauFuer(_Druckoptionen.bk2, _Druckoptionen.bk2a, _Druckoptionen.bk2v));
      vorschau.AddRange(_ErstelleVorschauFuer(_Druckoptionen.bk3, _Druckoptionen.bk3a, _Druckoptionen.bk3v));
      vorschau.AddRange(_ErstelleVorschauFuer(_Druckoptionen.bk4, _Druckoptionen.bk4a, _Druckoptionen.bk4v));
      vorschau.AddRange(_ErstelleVorschauFuer(_Druckoptionen.bk5, _Druckoptionen.bk5a, _Druckoptionen.bk5v));

      return vorschau;
    }

    #endregion

    #region ErstelleVorschauFuerBonfuss

    public IList<string> ErstelleVorschauFuerBonfuss(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite = 42)
    {
      _UebernehmeParameterUndErmittleStammdaten(serverParameter, druckoptionen, zeilenBreite);

      return _ErstelleVorschauFuerBonfuss();
    }

    private IList<string> _ErstelleVorschauFuerBonfuss()
    {
      List<string> vorschau = new List<string>();

      vorschau.AddRange(_ErstelleVorschauFuer(_Druckoptionen.bs1, _Druckoptionen.bs1a, _Druckoptionen.bs1v));
      vorschau.AddRange(_ErstelleVorschauFuer(_Druckoptionen.bs2, _Druckoptionen.bs2a, _Druckoptionen.bs2v));
      vorschau.AddRange(_ErstelleVorschauFuer(_Druckoptionen.bs3, _Druckoptionen.bs3a, _Druckoptionen.bs3v));
      vorschau.AddRange(_ErstelleVorschauFuer(_Druckoptionen.bs4, _Druckoptionen.bs4a, _Druckoptionen.bs4v));
      vorschau.AddRange(_ErstelleVorschauFuer(_Druckoptionen.bs5, _Druckoptionen.bs5a, _Druckoptionen.bs5v));

      return vorschau;
    }

    #endregion

    #region ErstelleVorschauFuerBonkopfGrafik

    /// <summary>
    /// Runs the same parameter and master-data step as the text previews, then returns the header
    /// graphic bytes from the options.
    /// </summary>
    public byte[] ErstelleVorschauFuerBonkopfLogo(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite = 42)
    {
      _UebernehmeParameterUndErmittleStammdaten(serverParameter, druckoptionen, zeilenBreite);

      return _ErstelleVorschauFuerBonkopfLogo();
    }

    private byte[] _ErstelleVorschauFuerBonkopfLogo()
    {
      return _Druckoptionen.BonKopfGrafik;
    }

    #endregion

    #region ErstelleVorschauFuerBonfussGrafik

    public byte[] ErstelleVorschauFuerBonfussLogo(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite = 42)
    {
      _UebernehmeParameterUndErmittleStammdaten(serverParameter, druckoptionen, zeilenBreite);

      return _ErstelleVorschauFuerBonfussLogo();
    }

    private byte[] _ErstelleVorschauFuerBonfussLogo()
    {
      return _Druckoptionen.BonFussGrafik;
    }

    #endregion

    #endregion


    /// <summary>
    /// Turns one configured line into preview rows: the resolved text, then blank rows. With width
    /// 42, a resolved 10-character text with alignment 2 goes to RichteRechtsAus(42). A
    /// 50-character text goes to KuerzeAuf(42) whatever its alignment. A shorter text whose
    /// alignment is not 1, 2 or 3 stays unchanged.
    /// </summary>
    private IEnumerable<string> _ErstelleVorschauFuer(string inhalt, decimal ausrichtung, decimal vorsatz)
    {
      List<string> vorschau = new List<string>();

      inhalt = _TextbausteinAufloeser.LoeseAuf(inhalt, _Stammdaten);

      // The length is taken after resolution, so a placeholder counts with its substituted value,
      // not its raw form.
      int inhaltLaenge = inhalt.Length;

      // A text exactly as long as the width also goes to KuerzeAuf.
      if (inhaltLaenge >= _Zeilenbreite)
      {
        inhalt = inhalt.KuerzeAuf(_Zeilenbreite);
      }
      else if (inhaltLaenge < _Zeilenbreite && ausrichtung == _Links)
      {
        inhalt = inhalt.RichteLinksAus(_Zeilenbreite);
      }
      else if (inhaltLaenge < _Zeilenbreite && ausrichtung == _Rechts)
      {
        inhalt = inhalt.RichteRechtsAus(_Zeilenbreite);
      }
      else if (inhaltLaenge < _Zeilenbreite && ausrichtung == _Zentriert)
      {
        inhalt = inhalt.Zentriere(_Zeilenbreite);
      }

      vorschau.Add(inhalt);

      // The int counter is compared with the decimal spacing: 2 gives two blank rows, 0 or a
      // negative value none, and 1.5 one row.
      for (int sz = 1; sz <= vorsatz; sz++)
      {
        vorschau.Add(string.Empty);
      }

      return vorschau;
    }

    private void _UebernehmeParameterUndErmittleStammdaten(
      ServerParameter serverParameter,
      Druo druckoptionen,
      int zeilenBreite)
    {
      _UebernehmeParameter(serverParameter, druckoptionen, zeilenBreite);
      _ErmittleStammdaten();
    }

    private void _ErmittleStammdaten()
    {
      _Stammdaten = _StammdatenService.ErmittleStammdaten(_ServerParameter, _Druckoptionen.druo_key_fili,
                                                          _Druckoptionen.druo_kasse);
    }

    private void _UebernehmeParameter(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
    {
      // Both null checks run before any field is assigned, so a rejected call leaves the previous
      // call's values in place.
      if (serverParameter == null) throw new ArgumentNullException("serverParameter");
      if (druckoptionen == null) throw new ArgumentNullException("druckoptionen");

      _ServerParameter = serverParameter;
      _Druckoptionen = druckoptionen;
      _Zeilenbreite = zeilenBreite;
    }


    private static readonly decimal _Links = 1;
    private static readonly decimal _Rechts = 2;
    private static readonly decimal _Zentriert = 3;
  }
}
