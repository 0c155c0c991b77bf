/*
 * Maps rows of the dbo.kpfm table to Kpfm objects and back for the generic DatenMapper base. The
 * two _Definiere methods fill in SQL texts, and the parameter lists fill in their @-placeholders.
 * Writes use the five-part key of Mandant, Filiale, Kasse, Kassenstamm key and Bonnr:
 * _PruefeSchluesselFelder guards it, and _SqlUpdate matches on it. Single-row reads and deletes
 * use the surrogate kpfm_key_kpfm instead. List reads and bulk deletes are scoped by a @Mandant
 * parameter.
 */
namespace ElvoNex.Datenzugriff
{
    using System.Data;

    using GlobaleDefinitionen;

    public class KpfmMapper : DatenMapper<Kpfm>, IKpfmMapper
    {
        /// <summary>
        /// Hand-written statements that override or add to the generated ones: the short list,
        /// insert and update.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the kpfm_mandant column, one row per matching record, so
            // callers get a count or presence check rather than data.
            this._SqlSelectKurzliste =
                " SELECT kpfm_mandant " +
                " FROM dbo.kpfm " +
                " WHERE kpfm_mandant = @Mandant ";

            // Ten columns are written and kpfm_key_kpfm is not among them, so the @KpfmKeyKpfm
            // parameter from the save list goes unused here. The column order must line up
            // one-to-one with the VALUES list below.
            this._SqlInsert =
                " INSERT dbo.kpfm ( " +
                "   kpfm_mandant, kpfm_key_fili, kpfm_kasse,   kpfm_key_kast, kpfm_bonnr, kpfm_request, kpfm_response,   kpfm_responsecode, kpfm_status, kpfm_editdat " +
                " ) VALUES ( " +
                "   @KpfmMandant, @KpfmKeyFili, @KpfmKasse,   @KpfmKeyKast, @KpfmBonnr, @KpfmRequest, @KpfmResponse,   @KpfmResponsecode, @KpfmStatus, @KpfmEditdat " +
                " )";

            // Only response, response code, status and edit date change; the request and key
            // columns stay as inserted. The row is found by the same five key columns that
            // _PruefeSchluesselFelder checks, and only while kpfm_status is still 0. Once a row
            // has been given a non-zero status, later updates for that receipt affect no row.
            this._SqlUpdate =
                " " +
                "   UPDATE dbo.kpfm " +
                "   SET kpfm_response = @KpfmResponse,       kpfm_responsecode = @KpfmResponsecode,       kpfm_status = @KpfmStatus,       kpfm_editdat = @KpfmEditdat " +
                " WHERE kpfm_mandant = @KpfmMandant   AND kpfm_key_fili = @KpfmKeyFili   AND kpfm_kasse = @KpfmKasse   AND kpfm_key_kast = @KpfmKeyKast   AND kpfm_bonnr = @KpfmBonnr   AND kpfm_status = 0";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle =
                " SELECT * " +
                " FROM dbo.kpfm " +
                " WHERE kpfm_mandant = @Mandant ";

            this._SqlSelectEinen =
                " SELECT * " +
                " FROM dbo.kpfm " +
                " WHERE kpfm_key_kpfm = @KpfmKeyKpfm ";

            this._SqlDelete =
                " DELETE " +
                " FROM dbo.kpfm " +
                " WHERE kpfm_key_kpfm = @KpfmKeyKpfm ";

            this._SqlDeleteFuerFilter =
                " DELETE FROM dbo.kpfm " +
                " WHERE kpfm_mandant = @Mandant ";
        }

        /// <summary>
        /// Throws a bare ArgumentException if any of the five key parts is zero or negative. For
        /// the byte fields kpfm_mandant and kpfm_kasse only 0 can fail. For example, Bonnr 0 with
        /// all other parts at 1 throws.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kpfm element)
        {
            if (element.kpfm_bonnr <= 0 ||
                element.kpfm_key_kast <= 0 ||
                element.kpfm_kasse <= 0 ||
                element.kpfm_key_fili <= 0 ||
                element.kpfm_mandant <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Reads every column by name into a new Kpfm and marks it Unveraendert, so an object
        /// straight from the database counts as unchanged until edited.
        /// </summary>
        public override Kpfm ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var result = new Kpfm
                             {
                                 kpfm_key_kpfm = this._ErmittleWert<int>(datensatz, "kpfm_key_kpfm"), 
                                 kpfm_mandant = this._ErmittleWert<byte>(datensatz, "kpfm_mandant"), 
                                 kpfm_key_fili = this._ErmittleWert<int>(datensatz, "kpfm_key_fili"), 
                                 kpfm_kasse = this._ErmittleWert<byte>(datensatz, "kpfm_kasse"), 
                                 kpfm_key_kast = this._ErmittleWert<int>(datensatz, "kpfm_key_kast"), 
                                 kpfm_bonnr = this._ErmittleWert<int>(datensatz, "kpfm_bonnr"), 
                                 kpfm_request = this._ErmittleWert<string>(datensatz, "kpfm_request"), 
                                 kpfm_response = this._ErmittleWert<string>(datensatz, "kpfm_response"), 
                                 kpfm_responsecode = this._ErmittleWert<string>(datensatz, "kpfm_responsecode"), 
                                 kpfm_status = this._ErmittleWert<byte>(datensatz, "kpfm_status"), 
                                 kpfm_editdat = this._ErmittleWert<System.DateTime>(datensatz, "kpfm_editdat"), 
                                 Status = ElementStatus.Unveraendert
                             };
            return result;
        }

        /// <summary>
        /// One parameter per property, eleven in all; each name must match a placeholder in
        /// _SqlInsert or _SqlUpdate to take effect.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kpfm element)
        {
            var result = new[]
                             {
                                 this.Abfragen.ErzeugeParameter("@KpfmKeyKpfm", element.kpfm_key_kpfm), 
                                 this.Abfragen.ErzeugeParameter("@KpfmMandant", element.kpfm_mandant), 
                                 this.Abfragen.ErzeugeParameter("@KpfmKeyFili", element.kpfm_key_fili), 
                                 this.Abfragen.ErzeugeParameter("@KpfmKasse", element.kpfm_kasse), 
                                 this.Abfragen.ErzeugeParameter("@KpfmKeyKast", element.kpfm_key_kast), 
                                 this.Abfragen.ErzeugeParameter("@KpfmBonnr", element.kpfm_bonnr), 
                                 this.Abfragen.ErzeugeParameter("@KpfmRequest", element.kpfm_request), 
                                 this.Abfragen.ErzeugeParameter("@KpfmResponse", element.kpfm_response), 
                                 this.Abfragen.ErzeugeParameter("@KpfmResponsecode", element.kpfm_responsecode), 
                                 this.Abfragen.ErzeugeParameter("@KpfmStatus", element.kpfm_status), 
                                 this.Abfragen.ErzeugeParameter("@KpfmEditdat", element.kpfm_editdat), 
                             };
            return result;
        }

        /// <summary>
        /// Only the surrogate key is needed, matching the single placeholder in _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kpfm element)
        {
            var result = new[] { this.Abfragen.ErzeugeParameter("@KpfmKeyKpfm", element.kpfm_key_kpfm), };
            return result;
        }

        /// <summary>
        /// Replaces any earlier messages with the result of a fresh KpfmPruefung run on this
        /// element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kpfm element)
        {
            this.AktuelleFehlermeldungen = new KpfmPruefung().Pruefe(element);
        }
    }
}
