/*
 * Maps rows of table kaut to Kaut objects and back, with parameterised SQL text and matching
 * parameter arrays handed to the base class DatenMapper through these overrides. A row is
 * identified by kaut_mandant, kaut_key_fili, kaut_kasse and kaut_karte; the certificate-related
 * columns and the others are stored and read back as strings, except kaut_anlagedatum. The lookup
 * and delete statements and the delete parameter list all use that four-column key.
 */
using System;
using System.Data;

using GlobaleDefinitionen;
using GlobaleDefinitionen;
using ElvoNex.Resourcen;
using ElvoNex.Tools;

namespace ElvoNex.Datenzugriff
{
  public class KautMapper
    : DatenMapper<Kaut>, IKautMapper
  {
    // ------------------------------------------------------------------------
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // Unlike most short lists, this one returns every column, limited to the rows of one
      // mandant.
      _SqlSelectKurzliste = @"SELECT * FROM dbo.kaut WHERE kaut_mandant = @Mandant";

      // Holds the literal token <<PlatzhalterWhere>>, which is not valid SQL and must be replaced
      // before execution, and has no ORDER BY; _DefiniereGenerierteSqlStatements assigns
      // _SqlSelectAlle too, so the method called last decides which text remains.
      _SqlSelectAlle =
        "\r\nSELECT * FROM dbo.kaut \r\n <<PlatzhalterWhere>>";
    }

    // ------------------------------------------------------------------------
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // Filters by mandant only; @Mandant is not part of the element parameter lists in this
      // class.
      _SqlSelectAlle
        = @"SELECT * FROM dbo.kaut WHERE kaut_mandant = @Mandant";

      // One row by the four key columns, matching the four parameters from
      // _ErstelleParameterListeFuerLoeschung.
      _SqlSelectEinen
        = @"SELECT * FROM kaut WHERE kaut_mandant = @KautMandant
   AND kaut_key_fili = @KautKeyFili
   AND kaut_kasse = @KautKasse
   AND kaut_karte = @KautKarte";

      // Same four-column key as the lookup, so at most one row is removed per call.
      _SqlDelete
        = @"DELETE FROM kaut WHERE kaut_mandant = @KautMandant
   AND kaut_key_fili = @KautKeyFili
   AND kaut_kasse = @KautKasse
   AND kaut_karte = @KautKarte";

      // Nine SET columns plus four key columns make thirteen placeholders, all supplied by
      // _ErstelleParameterListeFuerSpeicherung; kaut_karte is key here and cannot be changed by
      // this update.
      _SqlUpdate
        = @" UPDATE kaut
    SET kaut_zda_id = @KautZdaId,
        kaut_certificate_serial = @KautCertificateSerial,
        kaut_certificate_serial_hex = @KautCertificateSerialHex,
        kaut_certificate = @KautCertificate,
        kaut_issuer_certificate = @KautIssuerCertificate,
        kaut_aes = @KautAes,
        kaut_status = @KautStatus,
        kaut_anlagedatum = @KautAnlagedatum,
        kaut_kassen_id = @KautKassenId
 WHERE kaut_mandant = @KautMandant
   AND kaut_key_fili = @KautKeyFili
   AND kaut_kasse = @KautKasse
   AND kaut_karte = @KautKarte";

      // Inserts all thirteen columns in the same order as the parameter array, so a stored row has
      // every column ErzeugeDatenObjektAus reads.
      _SqlInsert
        = @"INSERT kaut (kaut_mandant, kaut_key_fili, kaut_kasse, kaut_karte,
  kaut_zda_id, kaut_certificate_serial, kaut_certificate_serial_hex, kaut_certificate,
  kaut_issuer_certificate, kaut_aes, kaut_status, kaut_anlagedatum,
  kaut_kassen_id) VALUES (@KautMandant, @KautKeyFili, @KautKasse, @KautKarte,
  @KautZdaId, @KautCertificateSerial, @KautCertificateSerialHex, @KautCertificate,
  @KautIssuerCertificate, @KautAes, @KautStatus, @KautAnlagedatum,
  @KautKassenId)";

      // Removes every kaut row of a mandant in one statement.
      _SqlDeleteFuerFilter =
@"DELETE FROM kaut WHERE kaut_mandant = @Mandant";
    }

    // ------------------------------------------------------------------------
    protected override void _PruefeSchluesselFelder(Kaut element)
    {
      // kaut_mandant and kaut_kasse are bytes, so only 0 triggers the exception; kaut_key_fili and
      // kaut_karte are not checked. The exception has no message.
      if (element.kaut_mandant <= 0 || element.kaut_kasse <= 0)
        throw new System.ArgumentException();
    }

    // ------------------------------------------------------------------------
    public override Kaut ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
    {
      // Reads each column by name and type; every field except the four key fields and
      // kaut_anlagedatum is a string, and Status Unveraendert marks the object as matching its
      // stored row.
      Kaut element = new Kaut()
      {
        kaut_mandant = this._ErmittleWert<byte>(datensatz, "kaut_mandant"),
        kaut_key_fili = this._ErmittleWert<int>(datensatz, "kaut_key_fili"),
        kaut_kasse = this._ErmittleWert<byte>(datensatz, "kaut_kasse"),
        kaut_karte = this._ErmittleWert<int>(datensatz, "kaut_karte"),
        kaut_zda_id = this._ErmittleWert<string>(datensatz, "kaut_zda_id"),
        kaut_certificate_serial = this._ErmittleWert<string>(datensatz, "kaut_certificate_serial"),
        kaut_certificate_serial_hex = this._ErmittleWert<string>(datensatz, "kaut_certificate_serial_hex"),
        kaut_certificate = this._ErmittleWert<string>(datensatz, "kaut_certificate"),
        kaut_issuer_certificate = this._ErmittleWert<string>(datensatz, "kaut_issuer_certificate"),
        kaut_aes = this._ErmittleWert<string>(datensatz, "kaut_aes"),
        kaut_status = this._ErmittleWert<string>(datensatz, "kaut_status"),
        kaut_anlagedatum = this._ErmittleWert<DateTime>(datensatz, "kaut_anlagedatum"),
        kaut_kassen_id = this._ErmittleWert<string>(datensatz, "kaut_kassen_id"),
        Status = ElementStatus.Unveraendert
      };

      return element;
    }

    // ------------------------------------------------------------------------
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kaut element)
    {
      // Thirteen parameters, one per column, covering every placeholder of _SqlInsert and
      // _SqlUpdate so the same array fits both.
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@KautMandant", element.kaut_mandant),
        Abfragen.ErzeugeParameter("@KautKeyFili", element.kaut_key_fili),
        Abfragen.ErzeugeParameter("@KautKasse", element.kaut_kasse),
        Abfragen.ErzeugeParameter("@KautKarte", element.kaut_karte),
        Abfragen.ErzeugeParameter("@KautZdaId", element.kaut_zda_id),
        Abfragen.ErzeugeParameter("@KautCertificateSerial", element.kaut_certificate_serial),
        Abfragen.ErzeugeParameter("@KautCertificateSerialHex", element.kaut_certificate_serial_hex),
        Abfragen.ErzeugeParameter("@KautCertificate", element.kaut_certificate),
        Abfragen.ErzeugeParameter("@KautIssuerCertificate", element.kaut_issuer_certificate),
        Abfragen.ErzeugeParameter("@KautAes", element.kaut_aes),
        Abfragen.ErzeugeParameter("@KautStatus", element.kaut_status),
        Abfragen.ErzeugeParameter("@KautAnlagedatum", element.kaut_anlagedatum),
        Abfragen.ErzeugeParameter("@KautKassenId", element.kaut_kassen_id)
      };

      return parameter;
    }

    // ------------------------------------------------------------------------
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kaut element)
    {
      // Only the four key parameters used by _SqlDelete and _SqlSelectEinen.
      IDataParameter[] parameter =
      {
        Abfragen.ErzeugeParameter("@KautMandant", element.kaut_mandant),
        Abfragen.ErzeugeParameter("@KautKeyFili", element.kaut_key_fili),
        Abfragen.ErzeugeParameter("@KautKasse", element.kaut_kasse),
        Abfragen.ErzeugeParameter("@KautKarte", element.kaut_karte)
      };

      return parameter;
    }

    // ------------------------------------------------------------------------
    protected override void _SetzeAktuelleFehlermeldungenFuer(Kaut element)
    {
      // A new KautPruefung is created on each call, and its result overwrites
      // AktuelleFehlermeldungen, dropping messages from earlier elements.
      KautPruefung pruefung = new KautPruefung();
      this.AktuelleFehlermeldungen = pruefung.Pruefe(element);
    }
  }
}
