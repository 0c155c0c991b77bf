/*
 * Maps rows of table dbo.kajw to Kajw objects and back by holding parameterised SQL text and
 * building a matching parameter array for each kind of statement. PruefsummenMapperBasis receives
 * the text through the two _Definiere methods and the statement getters, and the values through
 * the _ErstelleParameterListe methods; it decides when each is called. A row is identified by five
 * key columns: kajw_mandant, kajw_key_fili, kajw_kasse, kajw_key_kast and kajw_waehr. Besides the
 * full insert and update, two narrow updates write either kajw_pruefsumme, kajw_vergleich and
 * kajw_abweichung, or kajw_abweichung alone, for one row.
 */
using System;
using System.Data;

using GlobaleDefinitionen;
using GlobaleDefinitionen;
using ElvoNex.Resourcen;
using ElvoNex.Tools;

namespace ElvoNex.Datenzugriff
{
  public class KajwMapper
    : PruefsummenMapperBasis<Kajw>, IKajwMapper
  {
    /// <summary>
    /// Stays null until _DefiniereZusaetzlicheSqlStatements runs; _ErstelleStatementFuerAbweichung
    /// hands it out unchanged, so asking earlier yields null.
    /// </summary>
    private string _SqlUpdateAbweichung = null;
    /// <summary>
    /// Same rule as the field above, read by _ErstelleStatementFuerPruefsummen.
    /// </summary>
    private string _SqlUpdatePruefsumme = null;

    // ------------------------------------------------------------------------
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // Selects every column of every row with no WHERE clause and no parameters, so the result
      // spans all mandants.
      _SqlSelectKurzliste = "SELECT * FROM dbo.kajw ";

      // Unlike the text set in _DefiniereGenerierteSqlStatements, this one sorts by kajw_key_kast
      // and carries the literal token <<PlatzhalterWhere>>, which is not valid SQL and has to be
      // replaced before it runs; both methods assign _SqlSelectAlle, so whichever is called last
      // decides the text kept.
      _SqlSelectAlle =
        "\r\nSELECT * FROM dbo.kajw \r\n <<PlatzhalterWhere>>\r\n ORDER BY kajw_key_kast";

      // @P1 to @P3 fill the three SET columns and @P4 to @P8 the five key columns;
      // _ErstelleParameterListeFuerPruefsummen builds them in exactly this numbering.
      _SqlUpdatePruefsumme =
        @" UPDATE dbo.kajw
    SET kajw_pruefsumme = @P1,
        kajw_vergleich = @P2,
        kajw_abweichung = @P3
 WHERE kajw_mandant = @P4
   AND kajw_key_fili = @P5
   AND kajw_kasse = @P6
   AND kajw_key_kast = @P7
   AND kajw_waehr = @P8";

      // Changes only kajw_abweichung of one row, with @P1 the flag and @P2 to @P6 the key; all
      // other columns keep their stored values.
      _SqlUpdateAbweichung =
        @" UPDATE dbo.kajw
    SET kajw_abweichung = @P1
 WHERE kajw_mandant = @P2
   AND kajw_key_fili = @P3
   AND kajw_kasse = @P4
   AND kajw_key_kast = @P5
   AND kajw_waehr = @P6";
    }

    // ------------------------------------------------------------------------
    protected override IDataParameter[] _ErstelleParameterListeFuerAbweichung(Kajw element)
    {
      // Six parameters matching _SqlUpdateAbweichung one for one; adding a key column means
      // changing both places and renumbering every later placeholder.
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@P1", element.kajw_abweichung),
        Abfragen.ErzeugeParameter("@P2", element.kajw_mandant),
        Abfragen.ErzeugeParameter("@P3", element.kajw_key_fili),
        Abfragen.ErzeugeParameter("@P4", element.kajw_kasse),
        Abfragen.ErzeugeParameter("@P5", element.kajw_key_kast),
        Abfragen.ErzeugeParameter("@P6", element.kajw_waehr)
      };

      return parameter;
    }

    // ------------------------------------------------------------------------
    protected override string _ErstelleStatementFuerAbweichung()
    {
      return _SqlUpdateAbweichung;
    }

    // ------------------------------------------------------------------------
    protected override string _ErstelleStatementFuerPruefsummen()
    {
      return _SqlUpdatePruefsumme;
    }

    // ------------------------------------------------------------------------
    protected override IDataParameter[] _ErstelleParameterListeFuerPruefsummen(Kajw element)
    {
      // Eight parameters: the three written values first, then the five key values, in the order
      // of @P1 to @P8 in _SqlUpdatePruefsumme.
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@P1", element.kajw_pruefsumme),
        Abfragen.ErzeugeParameter("@P2", element.kajw_vergleich),
        Abfragen.ErzeugeParameter("@P3", element.kajw_abweichung),
        Abfragen.ErzeugeParameter("@P4", element.kajw_mandant),
        Abfragen.ErzeugeParameter("@P5", element.kajw_key_fili),
        Abfragen.ErzeugeParameter("@P6", element.kajw_kasse),
        Abfragen.ErzeugeParameter("@P7", element.kajw_key_kast),
        Abfragen.ErzeugeParameter("@P8", element.kajw_waehr)
      };

      return parameter;
    }

    // ------------------------------------------------------------------------
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // Filters on the mandant only; @Mandant is not part of any element parameter list built in
      // this class.
      _SqlSelectAlle
        = @"SELECT * FROM dbo.kajw WHERE kajw_mandant = @Mandant";

      // Single-row lookup on the full five-column key, the same key
      // _ErstelleParameterListeFuerLoeschung supplies.
      _SqlSelectEinen
        = @"SELECT * FROM dbo.kajw WHERE kajw_mandant = @KajwMandant
   AND kajw_key_fili = @KajwKeyFili
   AND kajw_kasse = @KajwKasse
   AND kajw_key_kast = @KajwKeyKast
   AND kajw_waehr = @KajwWaehr";

      _SqlDelete
        = @"DELETE FROM dbo.kajw WHERE kajw_mandant = @KajwMandant
   AND kajw_key_fili = @KajwKeyFili
   AND kajw_kasse = @KajwKasse
   AND kajw_key_kast = @KajwKeyKast
   AND kajw_waehr = @KajwWaehr";

      // Sets six non-key columns; with the five key parameters that is eleven placeholders, the
      // same eleven _ErstelleParameterListeFuerSpeicherung builds.
      _SqlUpdate
        = @" UPDATE dbo.kajw
    SET kajw_kasse_id = @KajwKasseId,
        kajw_betrag = @KajwBetrag,
        kajw_anlagedatum = @KajwAnlagedatum,
        kajw_pruefsumme = @KajwPruefsumme,
        kajw_vergleich = @KajwVergleich,
        kajw_abweichung = @KajwAbweichung
 WHERE kajw_mandant = @KajwMandant
   AND kajw_key_fili = @KajwKeyFili
   AND kajw_kasse = @KajwKasse
   AND kajw_key_kast = @KajwKeyKast
   AND kajw_waehr = @KajwWaehr";

      // Writes all eleven columns, so a row inserted here has every column that
      // ErzeugeDatenObjektAus reads back.
      _SqlInsert
        = @"INSERT dbo.kajw (kajw_mandant, kajw_key_fili, kajw_kasse, kajw_kasse_id,
  kajw_key_kast, kajw_waehr, kajw_betrag, kajw_anlagedatum,
  kajw_pruefsumme, kajw_vergleich, kajw_abweichung) VALUES (@KajwMandant, @KajwKeyFili, @KajwKasse, @KajwKasseId,
  @KajwKeyKast, @KajwWaehr, @KajwBetrag, @KajwAnlagedatum,
  @KajwPruefsumme, @KajwVergleich, @KajwAbweichung)";

      // Removes every kajw row of one mandant in a single statement, whatever the other key
      // columns hold.
      _SqlDeleteFuerFilter =
@"DELETE FROM dbo.kajw WHERE kajw_mandant = @Mandant";
    }

    // ------------------------------------------------------------------------
    protected override void _PruefeSchluesselFelder(Kajw element)
    {
      // kajw_mandant and kajw_kasse are read as byte, so "<= 0" only catches 0: mandant 3 with
      // kasse 0 throws. A null, empty or whitespace-only kajw_waehr throws too; kajw_key_fili and
      // kajw_key_kast are not checked here. The exception carries no message.
      if (element.kajw_mandant <= 0 || element.kajw_kasse <= 0 || String.IsNullOrWhiteSpace(element.kajw_waehr))
        throw new System.ArgumentException();
    }

    // ------------------------------------------------------------------------
    public override Kajw ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
    {
      // Each column is read by name as the given type; kajw_betrag is the only nullable value
      // read. Status Unveraendert marks the fresh object as matching the stored row.
      Kajw element = new Kajw()
      {
        kajw_mandant = this._ErmittleWert<byte>(datensatz, "kajw_mandant"),
        kajw_key_fili = this._ErmittleWert<int>(datensatz, "kajw_key_fili"),
        kajw_kasse = this._ErmittleWert<byte>(datensatz, "kajw_kasse"),
        kajw_kasse_id = this._ErmittleWert<string>(datensatz, "kajw_kasse_id"),
        kajw_key_kast = this._ErmittleWert<int>(datensatz, "kajw_key_kast"),
        kajw_waehr = this._ErmittleWert<string>(datensatz, "kajw_waehr"),
        kajw_betrag = this._ErmittleWert<decimal?>(datensatz, "kajw_betrag"),
        kajw_anlagedatum = this._ErmittleWert<DateTime>(datensatz, "kajw_anlagedatum"),
        kajw_pruefsumme = this._ErmittleWert<string>(datensatz, "kajw_pruefsumme"),
        kajw_vergleich = this._ErmittleWert<string>(datensatz, "kajw_vergleich"),
        kajw_abweichung = this._ErmittleWert<bool>(datensatz, "kajw_abweichung"),
        Status = ElementStatus.Unveraendert
      };

      return element;
    }

    // ------------------------------------------------------------------------
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kajw element)
    {
      // One parameter per column, covering every placeholder of both _SqlInsert and _SqlUpdate, so
      // the same array fits either statement.
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@KajwMandant", element.kajw_mandant),
        Abfragen.ErzeugeParameter("@KajwKeyFili", element.kajw_key_fili),
        Abfragen.ErzeugeParameter("@KajwKasse", element.kajw_kasse),
        Abfragen.ErzeugeParameter("@KajwKasseId", element.kajw_kasse_id),
        Abfragen.ErzeugeParameter("@KajwKeyKast", element.kajw_key_kast),
        Abfragen.ErzeugeParameter("@KajwWaehr", element.kajw_waehr),
        Abfragen.ErzeugeParameter("@KajwBetrag", element.kajw_betrag),
        Abfragen.ErzeugeParameter("@KajwAnlagedatum", element.kajw_anlagedatum),
        Abfragen.ErzeugeParameter("@KajwPruefsumme", element.kajw_pruefsumme),
        Abfragen.ErzeugeParameter("@KajwVergleich", element.kajw_vergleich),
        Abfragen.ErzeugeParameter("@KajwAbweichung", element.kajw_abweichung)
      };

      return parameter;
    }

    // ------------------------------------------------------------------------
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kajw element)
    {
      // Exactly the five key parameters named in _SqlDelete and _SqlSelectEinen.
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@KajwMandant", element.kajw_mandant),
        Abfragen.ErzeugeParameter("@KajwKeyFili", element.kajw_key_fili),
        Abfragen.ErzeugeParameter("@KajwKasse", element.kajw_kasse),
        Abfragen.ErzeugeParameter("@KajwKeyKast", element.kajw_key_kast),
        Abfragen.ErzeugeParameter("@KajwWaehr", element.kajw_waehr)
      };

      return parameter;
    }

    // ------------------------------------------------------------------------
    protected override void _SetzeAktuelleFehlermeldungenFuer(Kajw element)
    {
      // A new KajwPruefung is made on each call, and its result replaces AktuelleFehlermeldungen
      // rather than adding to it, so messages from an earlier element do not carry over.
      KajwPruefung pruefung = new KajwPruefung();
      this.AktuelleFehlermeldungen = pruefung.Pruefe(element);
    }
  }
}
