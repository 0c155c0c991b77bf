/*
 * Maps rows of table dbo.kajz to Kajz objects and back, holding parameterised SQL text and
 * building the parameter array that matches each statement. PruefsummenMapperBasis takes the text
 * from the two _Definiere methods and the statement getters and the values from the
 * _ErstelleParameterListe methods, and decides when each runs. A row is identified by
 * kajz_mandant, kajz_key_fili, kajz_kasse, kajz_key_kast and the string column kajz_zahlart_typ.
 * Next to the full insert and update, two narrow updates write kajz_pruefsumme, kajz_vergleich and
 * kajz_abweichung together, or kajz_abweichung alone.
 */
using System;
using System.Data;

using GlobaleDefinitionen;
using GlobaleDefinitionen;
using ElvoNex.Resourcen;
using ElvoNex.Tools;

namespace ElvoNex.Datenzugriff
{
  public class KajzMapper
    : PruefsummenMapperBasis<Kajz>, IKajzMapper
  {
    /// <summary>
    /// Null until _DefiniereZusaetzlicheSqlStatements assigns it; _ErstelleStatementFuerAbweichung
    /// returns whatever it holds at call time.
    /// </summary>
    private string _SqlUpdateAbweichung = null;
    /// <summary>
    /// Same rule as the field above, returned by _ErstelleStatementFuerPruefsummen.
    /// </summary>
    private string _SqlUpdatePruefsumme = null;

    // ------------------------------------------------------------------------
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // All columns of all rows, with neither filter nor parameters, so rows of every mandant come
      // back.
      _SqlSelectKurzliste = "SELECT * FROM dbo.kajz ";

      // Sorted by kajz_key_kast and holding the literal token <<PlatzhalterWhere>>, which must be
      // replaced before execution; _DefiniereGenerierteSqlStatements also assigns _SqlSelectAlle,
      // so the later of the two calls wins.
      _SqlSelectAlle =
        "\r\nSELECT * FROM dbo.kajz \r\n <<PlatzhalterWhere>>\r\n ORDER BY kajz_key_kast";

      // The WHERE clause uses the full five-column key, so at most one row changes; @P1 to @P3 are
      // the new values, @P4 to @P8 the key.
      _SqlUpdatePruefsumme =
        @" UPDATE dbo.kajz
    SET kajz_pruefsumme = @P1,
        kajz_vergleich = @P2,
        kajz_abweichung = @P3
 WHERE kajz_mandant = @P4
   AND kajz_key_fili = @P5
   AND kajz_kasse = @P6
   AND kajz_key_kast = @P7
   AND kajz_zahlart_typ = @P8";

      // Touches only kajz_abweichung; @P1 carries the flag and @P2 to @P6 the key in the same
      // column order as the update above.
      _SqlUpdateAbweichung =
        @" UPDATE dbo.kajz
    SET kajz_abweichung = @P1
 WHERE kajz_mandant = @P2
   AND kajz_key_fili = @P3
   AND kajz_kasse = @P4
   AND kajz_key_kast = @P5
   AND kajz_zahlart_typ = @P6";
    }

    // ------------------------------------------------------------------------
    protected override IDataParameter[] _ErstelleParameterListeFuerAbweichung(Kajz element)
    {
      // Six parameters in the numbering of _SqlUpdateAbweichung; kajz_zahlart_typ comes last as
      // @P6, and a reordering on one side alone would bind values to the wrong columns.
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@P1", element.kajz_abweichung),
        Abfragen.ErzeugeParameter("@P2", element.kajz_mandant),
        Abfragen.ErzeugeParameter("@P3", element.kajz_key_fili),
        Abfragen.ErzeugeParameter("@P4", element.kajz_kasse),
        Abfragen.ErzeugeParameter("@P5", element.kajz_key_kast),
        Abfragen.ErzeugeParameter("@P6", element.kajz_zahlart_typ)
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
    protected override IDataParameter[] _ErstelleParameterListeFuerPruefsummen(Kajz element)
    {
      // Eight parameters: kajz_pruefsumme, kajz_vergleich and kajz_abweichung as @P1 to @P3, then
      // the key as @P4 to @P8.
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@P1", element.kajz_pruefsumme),
        Abfragen.ErzeugeParameter("@P2", element.kajz_vergleich),
        Abfragen.ErzeugeParameter("@P3", element.kajz_abweichung),
        Abfragen.ErzeugeParameter("@P4", element.kajz_mandant),
        Abfragen.ErzeugeParameter("@P5", element.kajz_key_fili),
        Abfragen.ErzeugeParameter("@P6", element.kajz_kasse),
        Abfragen.ErzeugeParameter("@P7", element.kajz_key_kast),
        Abfragen.ErzeugeParameter("@P8", element.kajz_zahlart_typ)
      };

      return parameter;
    }

    // ------------------------------------------------------------------------
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // Filters by mandant alone; the @Mandant value is not built by any parameter list in this
      // class.
      _SqlSelectAlle
        = @"SELECT * FROM dbo.kajz WHERE kajz_mandant = @Mandant";

      // Looks up one row by all five key columns, matching the five parameters of
      // _ErstelleParameterListeFuerLoeschung.
      _SqlSelectEinen
        = @"SELECT * FROM dbo.kajz WHERE kajz_mandant = @KajzMandant
   AND kajz_key_fili = @KajzKeyFili
   AND kajz_kasse = @KajzKasse
   AND kajz_key_kast = @KajzKeyKast
   AND kajz_zahlart_typ = @KajzZahlartTyp";

      // Same five-column key as the lookup above, so one call deletes at most one row.
      _SqlDelete
        = @"DELETE FROM dbo.kajz WHERE kajz_mandant = @KajzMandant
   AND kajz_key_fili = @KajzKeyFili
   AND kajz_kasse = @KajzKasse
   AND kajz_key_kast = @KajzKeyKast
   AND kajz_zahlart_typ = @KajzZahlartTyp";

      // Seven SET columns plus five key columns make twelve placeholders, all of which
      // _ErstelleParameterListeFuerSpeicherung supplies.
      _SqlUpdate
        = @" UPDATE dbo.kajz
    SET kajz_kasse_id = @KajzKasseId,
        kajz_zahlart_name = @KajzZahlartName,
        kajz_zahlart_betrag = @KajzZahlartBetrag,
        kajz_anlagedatum = @KajzAnlagedatum,
        kajz_pruefsumme = @KajzPruefsumme,
        kajz_vergleich = @KajzVergleich,
        kajz_abweichung = @KajzAbweichung
 WHERE kajz_mandant = @KajzMandant
   AND kajz_key_fili = @KajzKeyFili
   AND kajz_kasse = @KajzKasse
   AND kajz_key_kast = @KajzKeyKast
   AND kajz_zahlart_typ = @KajzZahlartTyp";

      // Writes all twelve columns; kajz_zahlart_typ is part of the key here, while
      // kajz_zahlart_name and kajz_zahlart_betrag are plain values.
      _SqlInsert
        = @"INSERT dbo.kajz (kajz_mandant, kajz_key_fili, kajz_kasse, kajz_kasse_id,
  kajz_key_kast, kajz_zahlart_typ, kajz_zahlart_name, kajz_zahlart_betrag,
  kajz_anlagedatum, kajz_pruefsumme, kajz_vergleich, kajz_abweichung) VALUES (@KajzMandant, @KajzKeyFili, @KajzKasse, @KajzKasseId,
  @KajzKeyKast, @KajzZahlartTyp, @KajzZahlartName, @KajzZahlartBetrag,
  @KajzAnlagedatum, @KajzPruefsumme, @KajzVergleich, @KajzAbweichung)";

      // Deletes every kajz row belonging to one mandant, whatever its other key columns hold.
      _SqlDeleteFuerFilter =
@"DELETE FROM dbo.kajz WHERE kajz_mandant = @Mandant";
    }

    // ------------------------------------------------------------------------
    protected override void _PruefeSchluesselFelder(Kajz element)
    {
      // kajz_mandant and kajz_kasse are bytes, so the test fires only when one of them is 0. A
      // null, empty or whitespace-only kajz_zahlart_typ also throws; kajz_key_fili and
      // kajz_key_kast are not looked at. The exception has no message.
      if (element.kajz_mandant <= 0 || element.kajz_kasse <= 0 || String.IsNullOrWhiteSpace(element.kajz_zahlart_typ))
        throw new System.ArgumentException();
    }

    // ------------------------------------------------------------------------
    public override Kajz ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
    {
      // Reads every column by name and type; kajz_zahlart_betrag is read as decimal? and may stay
      // null. Status Unveraendert marks the new object as equal to its stored row.
      Kajz element = new Kajz()
      {
        kajz_mandant = this._ErmittleWert<byte>(datensatz, "kajz_mandant"),
        kajz_key_fili = this._ErmittleWert<int>(datensatz, "kajz_key_fili"),
        kajz_kasse = this._ErmittleWert<byte>(datensatz, "kajz_kasse"),
        kajz_kasse_id = this._ErmittleWert<string>(datensatz, "kajz_kasse_id"),
        kajz_key_kast = this._ErmittleWert<int>(datensatz, "kajz_key_kast"),
        kajz_zahlart_typ = this._ErmittleWert<string>(datensatz, "kajz_zahlart_typ"),
        kajz_zahlart_name = this._ErmittleWert<string>(datensatz, "kajz_zahlart_name"),
        kajz_zahlart_betrag = this._ErmittleWert<decimal?>(datensatz, "kajz_zahlart_betrag"),
        kajz_anlagedatum = this._ErmittleWert<DateTime>(datensatz, "kajz_anlagedatum"),
        kajz_pruefsumme = this._ErmittleWert<string>(datensatz, "kajz_pruefsumme"),
        kajz_vergleich = this._ErmittleWert<string>(datensatz, "kajz_vergleich"),
        kajz_abweichung = this._ErmittleWert<bool>(datensatz, "kajz_abweichung"),
        Status = ElementStatus.Unveraendert
      };

      return element;
    }

    // ------------------------------------------------------------------------
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kajz element)
    {
      // Twelve parameters, one per column, covering every placeholder of _SqlInsert and of
      // _SqlUpdate so one array serves both.
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@KajzMandant", element.kajz_mandant),
        Abfragen.ErzeugeParameter("@KajzKeyFili", element.kajz_key_fili),
        Abfragen.ErzeugeParameter("@KajzKasse", element.kajz_kasse),
        Abfragen.ErzeugeParameter("@KajzKasseId", element.kajz_kasse_id),
        Abfragen.ErzeugeParameter("@KajzKeyKast", element.kajz_key_kast),
        Abfragen.ErzeugeParameter("@KajzZahlartTyp", element.kajz_zahlart_typ),
        Abfragen.ErzeugeParameter("@KajzZahlartName", element.kajz_zahlart_name),
        Abfragen.ErzeugeParameter("@KajzZahlartBetrag", element.kajz_zahlart_betrag),
        Abfragen.ErzeugeParameter("@KajzAnlagedatum", element.kajz_anlagedatum),
        Abfragen.ErzeugeParameter("@KajzPruefsumme", element.kajz_pruefsumme),
        Abfragen.ErzeugeParameter("@KajzVergleich", element.kajz_vergleich),
        Abfragen.ErzeugeParameter("@KajzAbweichung", element.kajz_abweichung)
      };

      return parameter;
    }

    // ------------------------------------------------------------------------
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kajz element)
    {
      // Only the five key parameters used by _SqlDelete and _SqlSelectEinen.
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@KajzMandant", element.kajz_mandant),
        Abfragen.ErzeugeParameter("@KajzKeyFili", element.kajz_key_fili),
        Abfragen.ErzeugeParameter("@KajzKasse", element.kajz_kasse),
        Abfragen.ErzeugeParameter("@KajzKeyKast", element.kajz_key_kast),
        Abfragen.ErzeugeParameter("@KajzZahlartTyp", element.kajz_zahlart_typ)
      };

      return parameter;
    }

    // ------------------------------------------------------------------------
    protected override void _SetzeAktuelleFehlermeldungenFuer(Kajz element)
    {
      // A fresh KajzPruefung per call; its result overwrites AktuelleFehlermeldungen instead of
      // merging, so only this element's messages remain.
      KajzPruefung pruefung = new KajzPruefung();
      this.AktuelleFehlermeldungen = pruefung.Pruefe(element);
    }
  }
}
