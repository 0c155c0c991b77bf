/*
 * Maps rows of the dbo.optik option table to Optik objects and back for the DatenMapper base. A
 * row has no surrogate key: it is identified by six columns, Mandant, Filiale, Kasse, Option, user
 * id and PC name. The single select, update and delete statements all match on that composite. The
 * deletion parameter list supplies exactly those six values, and the save list supplies the same
 * six plus the five data columns. List reads and bulk deletes are scoped by @Mandant alone.
 */
namespace ElvoNex.Datenzugriff
{
    using System.Data;

    using GlobaleDefinitionen;

    public class OptikMapper : DatenMapper<Optik>, IOptikMapper
    {
        /// <summary>
        /// Hand-written statements: the short list and the update.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list yields only opti_mandant per row of the given tenant, not the option
            // data.
            this._SqlSelectKurzliste =
                " " +
                " SELECT opti_mandant " +
                " FROM dbo.optik " +
                " WHERE opti_mandant = @Mandant ";

            // The SET part writes opti_userid and opti_pcname from the same parameters the WHERE
            // part matches on, so those two keep their values. In effect the update changes
            // description, type, value, editor and edit date of exactly one composite-key row.
            this._SqlUpdate =
                " " +
                " UPDATE dbo.optik " +
                "    SET opti_bezeichnung = @OptiBezeichnung,        opti_typ = @OptiTyp,        opti_wert = @OptiWert,        opti_editor = @OptiEditor,        opti_editdat = @OptiEditdat,        opti_userid = @OptiUserid,        opti_pcname = @OptiPcname " +
                " WHERE opti_mandant = @OptiMandant   AND opti_key_fili = @OptiKeyFili   AND opti_kasse = @OptiKasse   AND opti_option = @OptiOption   AND opti_userid = @OptiUserid   AND opti_pcname = @OptiPcname ";
        }

        /// <summary>
        /// Only Mandant, Kasse and Option must be positive; Filiale, user id and PC name pass with
        /// any value, including 0 or null. A negative short Option such as -1 throws just as 0
        /// does.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Optik element)
        {
            if (element.opti_mandant <= 0 || element.opti_kasse <= 0 || element.opti_option <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle =
                " " +
                " SELECT * " +
                " FROM dbo.optik " +
                " WHERE opti_mandant = @Mandant ";
            this._SqlSelectEinen =
                " " +
                " SELECT * " +
                " FROM dbo.optik " +
                " WHERE opti_mandant = @OptiMandant   AND opti_key_fili = @OptiKeyFili   AND opti_kasse = @OptiKasse   AND opti_option = @OptiOption   AND opti_userid = @OptiUserid   AND opti_pcname = @OptiPcname ";
            this._SqlDelete =
                " " +
                " DELETE " +
                " FROM dbo.optik " +
                " WHERE opti_mandant = @OptiMandant   AND opti_key_fili = @OptiKeyFili   AND opti_kasse = @OptiKasse   AND opti_option = @OptiOption   AND opti_userid = @OptiUserid   AND opti_pcname = @OptiPcname ";
            // Eleven columns in the order of the VALUES list; all of them come from
            // _ErstelleParameterListeFuerSpeicherung.
            this._SqlInsert =
                " " +
                " INSERT dbo.optik ( " +
                "   opti_mandant, opti_key_fili, opti_kasse, opti_option,   opti_userid, opti_pcname, opti_bezeichnung, opti_typ,   opti_wert, opti_editor, opti_editdat " +
                " ) VALUES ( " +
                "   @OptiMandant, @OptiKeyFili, @OptiKasse, @OptiOption,   @OptiUserid, @OptiPcname, @OptiBezeichnung, @OptiTyp,   @OptiWert, @OptiEditor, @OptiEditdat " +
                " )";
            // Deletes every option of one tenant regardless of Filiale, Kasse or user.
            this._SqlDeleteFuerFilter =
                " " +
                " DELETE FROM dbo.optik " +
                " WHERE opti_mandant = @Mandant ";
        }

        /// <summary>
        /// Copies each column by name and marks the new Optik Unveraendert, so freshly loaded
        /// options are not written back unless changed.
        /// </summary>
        public override Optik ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var result = new Optik
                             {
                                 opti_mandant = this._ErmittleWert<byte>(datensatz, "opti_mandant"), 
                                 opti_key_fili = this._ErmittleWert<int>(datensatz, "opti_key_fili"), 
                                 opti_kasse = this._ErmittleWert<byte>(datensatz, "opti_kasse"), 
                                 opti_option = this._ErmittleWert<short>(datensatz, "opti_option"), 
                                 opti_userid = this._ErmittleWert<short>(datensatz, "opti_userid"), 
                                 opti_pcname = this._ErmittleWert<string>(datensatz, "opti_pcname"), 
                                 opti_bezeichnung = this._ErmittleWert<string>(datensatz, "opti_bezeichnung"), 
                                 opti_typ = this._ErmittleWert<string>(datensatz, "opti_typ"), 
                                 opti_wert = this._ErmittleWert<string>(datensatz, "opti_wert"), 
                                 opti_editor = this._ErmittleWert<short>(datensatz, "opti_editor"), 
                                 opti_editdat = this._ErmittleWert<System.DateTime>(datensatz, "opti_editdat"), 
                                 Status = ElementStatus.Unveraendert
                             };
            return result;
        }

        /// <summary>
        /// Eleven parameters covering every column; the same list serves insert and update, whose
        /// placeholders are all drawn from these names.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Optik element)
        {
            var result = new[]
                             {
                                 this.Abfragen.ErzeugeParameter("@OptiMandant", element.opti_mandant), 
                                 this.Abfragen.ErzeugeParameter("@OptiKeyFili", element.opti_key_fili), 
                                 this.Abfragen.ErzeugeParameter("@OptiKasse", element.opti_kasse), 
                                 this.Abfragen.ErzeugeParameter("@OptiOption", element.opti_option), 
                                 this.Abfragen.ErzeugeParameter("@OptiUserid", element.opti_userid), 
                                 this.Abfragen.ErzeugeParameter("@OptiPcname", element.opti_pcname), 
                                 this.Abfragen.ErzeugeParameter("@OptiBezeichnung", element.opti_bezeichnung),
                                 this.Abfragen.ErzeugeParameter("@OptiTyp", element.opti_typ), 
                                 this.Abfragen.ErzeugeParameter("@OptiWert", element.opti_wert), 
                                 this.Abfragen.ErzeugeParameter("@OptiEditor", element.opti_editor), 
                                 this.Abfragen.ErzeugeParameter("@OptiEditdat", element.opti_editdat), 
                             };
            return result;
        }

        /// <summary>
        /// The six composite-key values, in the names used by the WHERE clause of _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Optik element)
        {
            var result = new[]
                             {
                                 this.Abfragen.ErzeugeParameter("@OptiMandant", element.opti_mandant), 
                                 this.Abfragen.ErzeugeParameter("@OptiKeyFili", element.opti_key_fili), 
                                 this.Abfragen.ErzeugeParameter("@OptiKasse", element.opti_kasse), 
                                 this.Abfragen.ErzeugeParameter("@OptiOption", element.opti_option), 
                                 this.Abfragen.ErzeugeParameter("@OptiUserid", element.opti_userid), 
                                 this.Abfragen.ErzeugeParameter("@OptiPcname", element.opti_pcname) 
                             };
            return result;
        }

        /// <summary>
        /// Overwrites the current messages with a new OptikPruefung check of the element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Optik element)
        {
            this.AktuelleFehlermeldungen = new OptikPruefung().Pruefe(element);
        }
    }
}
