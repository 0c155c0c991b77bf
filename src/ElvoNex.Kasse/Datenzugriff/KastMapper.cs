/*
 * Maps rows of table kast to Kast objects and back through parameterised SQL text and matching
 * parameter arrays, which the base class DatenMapper takes from these overrides. A row is
 * identified by kast_key_kast, kast_kasse, kast_mandant and kast_key_fili; select, update, delete
 * and the delete parameter list all use that same four-column key. There are no narrow checksum
 * updates here, only the full insert and update.
 */
using System;
using System.Data;

using GlobaleDefinitionen;
using GlobaleDefinitionen;
using ElvoNex.Resourcen;
using ElvoNex.Tools;

namespace ElvoNex.Datenzugriff
{
  public class KastMapper
    : DatenMapper<Kast>, IKastMapper
  {
    // ------------------------------------------------------------------------
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // Returns just the kast_mandant column for each row of the given mandant, not the full row.
      _SqlSelectKurzliste
        = "SELECT kast_mandant FROM dbo.kast WHERE kast_mandant = @Mandant";
    }

    // ------------------------------------------------------------------------
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // All columns of a mandant's rows, in no stated order.
      _SqlSelectAlle
        = @"SELECT * FROM dbo.kast WHERE kast_mandant = @Mandant";

      // One row by its four-column key, the same four values _ErstelleParameterListeFuerLoeschung
      // builds.
      _SqlSelectEinen
        = @"SELECT * FROM kast WHERE kast_key_kast = @KastKeyKast
   AND kast_kasse = @KastKasse
   AND kast_mandant = @KastMandant
   AND kast_key_fili = @KastKeyFili";

      _SqlDelete
        = @"DELETE FROM kast WHERE kast_key_kast = @KastKeyKast
   AND kast_kasse = @KastKasse
   AND kast_mandant = @KastMandant
   AND kast_key_fili = @KastKeyFili";

      // Five SET columns plus four key columns make nine placeholders, the same nine that
      // _ErstelleParameterListeFuerSpeicherung supplies.
      _SqlUpdate
        = @" UPDATE kast
    SET kast_datum_ab = @KastDatumAb,
        kast_datum_bis = @KastDatumBis,
        kast_bonnr = @KastBonnr,
        kast_editor = @KastEditor,
        kast_editdat = @KastEditdat
 WHERE kast_key_kast = @KastKeyKast
   AND kast_kasse = @KastKasse
   AND kast_mandant = @KastMandant
   AND kast_key_fili = @KastKeyFili";

      // Writes all nine columns, so an inserted row carries every column ErzeugeDatenObjektAus
      // reads.
      _SqlInsert
        = @"INSERT kast (kast_key_kast, kast_kasse, kast_mandant, kast_key_fili,
  kast_datum_ab, kast_datum_bis, kast_bonnr, kast_editor,
  kast_editdat) VALUES (@KastKeyKast, @KastKasse, @KastMandant, @KastKeyFili,
  @KastDatumAb, @KastDatumBis, @KastBonnr, @KastEditor,
  @KastEditdat)";

      // Deletes every kast row of one mandant in one statement.
      _SqlDeleteFuerFilter =
@"DELETE FROM kast WHERE kast_mandant = @Mandant";
    }

    // ------------------------------------------------------------------------
    protected override void _PruefeSchluesselFelder(Kast element)
    {
      // Both fields are bytes, so only the value 0 throws; kast_key_kast and kast_key_fili are not
      // checked. The exception carries no message.
      if (element.kast_kasse <= 0 || element.kast_mandant <= 0)
        throw new System.ArgumentException();
    }

    // ------------------------------------------------------------------------
    public override Kast ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
    {
      // kast_datum_bis and kast_bonnr are read as nullable and may be null; the other columns use
      // non-nullable types. Status Unveraendert marks the object as matching its stored row.
      Kast element = new Kast()
      {
        kast_key_kast = this._ErmittleWert<int>(datensatz, "kast_key_kast"),
        kast_kasse = this._ErmittleWert<byte>(datensatz, "kast_kasse"),
        kast_mandant = this._ErmittleWert<byte>(datensatz, "kast_mandant"),
        kast_key_fili = this._ErmittleWert<int>(datensatz, "kast_key_fili"),
        kast_datum_ab = this._ErmittleWert<DateTime>(datensatz, "kast_datum_ab"),
        kast_datum_bis = this._ErmittleWert<DateTime?>(datensatz, "kast_datum_bis"),
        kast_bonnr = this._ErmittleWert<int?>(datensatz, "kast_bonnr"),
        kast_editor = this._ErmittleWert<short>(datensatz, "kast_editor"),
        kast_editdat = this._ErmittleWert<DateTime>(datensatz, "kast_editdat"),
        Status = ElementStatus.Unveraendert
      };

      return element;
    }

    // ------------------------------------------------------------------------
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kast element)
    {
      // Nine parameters covering every placeholder of both _SqlInsert and _SqlUpdate.
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@KastKeyKast", element.kast_key_kast),
        Abfragen.ErzeugeParameter("@KastKasse", element.kast_kasse),
        Abfragen.ErzeugeParameter("@KastMandant", element.kast_mandant),
        Abfragen.ErzeugeParameter("@KastKeyFili", element.kast_key_fili),
        Abfragen.ErzeugeParameter("@KastDatumAb", element.kast_datum_ab),
        Abfragen.ErzeugeParameter("@KastDatumBis", element.kast_datum_bis),
        Abfragen.ErzeugeParameter("@KastBonnr", element.kast_bonnr),
        Abfragen.ErzeugeParameter("@KastEditor", element.kast_editor),
        Abfragen.ErzeugeParameter("@KastEditdat", element.kast_editdat)
      };

      return parameter;
    }

    // ------------------------------------------------------------------------
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kast element)
    {
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@KastKeyKast", element.kast_key_kast),
        Abfragen.ErzeugeParameter("@KastKasse", element.kast_kasse),
        Abfragen.ErzeugeParameter("@KastMandant", element.kast_mandant),
        Abfragen.ErzeugeParameter("@KastKeyFili", element.kast_key_fili)
      };

      return parameter;
    }

    // ------------------------------------------------------------------------
    protected override void _SetzeAktuelleFehlermeldungenFuer(Kast element)
    {
      // A new KastPruefung per call; its result replaces AktuelleFehlermeldungen completely.
      KastPruefung pruefung = new KastPruefung();
      this.AktuelleFehlermeldungen = pruefung.Pruefe(element);
    }
  }
}
