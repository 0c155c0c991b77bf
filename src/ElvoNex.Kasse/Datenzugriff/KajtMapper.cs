/*
 * Maps rows of dbo.kajt to Kajt objects and back on top of PruefsummenMapperBasis, in the same
 * shape as the kajs mapper but with a five-part key: mandant, key_fili, kasse, key_kast and
 * kajt_id. The setup overrides fill the statement fields, and each parameter-list method binds
 * names that must match one of those statements. Unlike KajsMapper, the full update and insert are
 * set in _DefiniereZusaetzlicheSqlStatements, and no mandant-wide select is assigned here.
 */
using System;
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KajtMapper: PruefsummenMapperBasis<Kajt>, IKajtMapper
    {
        /// <summary>
        /// Deviation-only update, filled during setup; its WHERE includes kajt_id as well as the
        /// four kajs-style key columns.
        /// </summary>
        private string _SqlUpdateAbweichung;
        /// <summary>
        /// Checksum update, filled during setup and keyed on all five key columns.
        /// </summary>
        private string _SqlUpdatePruefsumme;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste =
                @"SELECT * FROM dbo.kajt ";

            // The token must be replaced before execution; results come sorted by kajt_key_kast.
            _SqlSelectAlle = @"
SELECT * FROM dbo.kajt 
 <<PlatzhalterWhere>>
 ORDER BY kajt_key_kast";

            // @P1 to @P3 are the new values and @P4 to @P8 the five key columns, matching
            // _ErstelleParameterListeFuerPruefsummen.
            _SqlUpdatePruefsumme =
                @" UPDATE dbo.kajt
    SET kajt_pruefsumme = @P1,
        kajt_vergleich = @P2,
        kajt_abweichung = @P3
WHERE kajt_mandant = @P4
   AND kajt_key_fili = @P5
   AND kajt_kasse = @P6
   AND kajt_key_kast = @P7
   AND kajt_id = @P8";

            _SqlUpdateAbweichung =
                @" UPDATE dbo.kajt
    SET kajt_abweichung = @P1
WHERE kajt_mandant = @P2
   AND kajt_key_fili = @P3
   AND kajt_kasse = @P4
   AND kajt_key_kast = @P5
   AND kajt_id = @P6";

            // Two placeholders break the naming pattern, @IdKajtKasse and @LaengeKajtZertifikat.
            // They must stay identical here, in _SqlInsert and in
            // _ErstelleParameterListeFuerSpeicherung.
            _SqlUpdate = @" UPDATE dbo.kajt
    SET kajt_kasse_id = @IdKajtKasse,
        kajt_serial = @KajtSerial,
        kajt_sig_algo = @KajtSigAlgo,
        kajt_zeitformat = @KajtZeitformat,
        kajt_pd_encoding = @KajtPdEncoding,
        kajt_public_key = @KajtPublicKey,
        kajt_anlagedatum = @KajtAnlagedatum,
        kajt_zertifikat = @KajtZertifikat,
        kajt_zertifikat_laenge = @LaengeKajtZertifikat,
        kajt_pruefsumme = @KajtPruefsumme,
        kajt_vergleich = @KajtVergleich,
        kajt_abweichung = @KajtAbweichung,
        kajt_tse_log = @KajtTseLog
WHERE kajt_mandant = @KajtMandant
   AND kajt_key_fili = @KajtKeyFili
   AND kajt_kasse = @KajtKasse
   AND kajt_key_kast = @KajtKeyKast
   AND kajt_id = @KajtId";

            // kajt_tse_log is bound from a byte array, so the raw bytes held by the element are
            // stored as they are.
            _SqlInsert = @"INSERT dbo.kajt (kajt_mandant, kajt_key_fili, kajt_kasse, kajt_kasse_id, 
  kajt_key_kast, kajt_id, kajt_serial, kajt_sig_algo, 
  kajt_zeitformat, kajt_pd_encoding, kajt_public_key, kajt_anlagedatum, 
  kajt_zertifikat, kajt_zertifikat_laenge, kajt_pruefsumme, kajt_vergleich, 
  kajt_abweichung, kajt_tse_log) VALUES (@KajtMandant, @KajtKeyFili, @KajtKasse, @IdKajtKasse, 
  @KajtKeyKast, @KajtId, @KajtSerial, @KajtSigAlgo, 
  @KajtZeitformat, @KajtPdEncoding, @KajtPublicKey, @KajtAnlagedatum, 
  @KajtZertifikat, @LaengeKajtZertifikat, @KajtPruefsumme, @KajtVergleich, 
  @KajtAbweichung, @KajtTseLog)";
        }

        /// <summary>
        /// Shared by insert and update; every name used in either statement has an entry here,
        /// including the two irregular ones.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kajt element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@KajtMandant", element.kajt_mandant),
                Abfragen.ErzeugeParameter("@KajtKeyFili", element.kajt_key_fili),
                Abfragen.ErzeugeParameter("@KajtKasse", element.kajt_kasse),
                Abfragen.ErzeugeParameter("@IdKajtKasse", element.kajt_kasse_id),
                Abfragen.ErzeugeParameter("@KajtKeyKast", element.kajt_key_kast),
                Abfragen.ErzeugeParameter("@KajtId", element.kajt_id),
                Abfragen.ErzeugeParameter("@KajtSerial", element.kajt_serial),
                Abfragen.ErzeugeParameter("@KajtSigAlgo", element.kajt_sig_algo),
                Abfragen.ErzeugeParameter("@KajtZeitformat", element.kajt_zeitformat),
                Abfragen.ErzeugeParameter("@KajtPdEncoding", element.kajt_pd_encoding),
                Abfragen.ErzeugeParameter("@KajtPublicKey", element.kajt_public_key),
                Abfragen.ErzeugeParameter("@KajtAnlagedatum", element.kajt_anlagedatum),
                Abfragen.ErzeugeParameter("@KajtZertifikat", element.kajt_zertifikat),
                Abfragen.ErzeugeParameter("@LaengeKajtZertifikat", element.kajt_zertifikat_laenge),
                Abfragen.ErzeugeParameter("@KajtPruefsumme", element.kajt_pruefsumme),
                Abfragen.ErzeugeParameter("@KajtVergleich", element.kajt_vergleich),
                Abfragen.ErzeugeParameter("@KajtAbweichung", element.kajt_abweichung),
                Abfragen.ErzeugeParameter("@KajtTseLog", element.kajt_tse_log)
            };
        }

        protected override string _ErstelleStatementFuerPruefsummen()
        {
            return _SqlUpdatePruefsumme;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerPruefsummen(Kajt element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@P1", element.kajt_pruefsumme),
                Abfragen.ErzeugeParameter("@P2", element.kajt_vergleich),
                Abfragen.ErzeugeParameter("@P3", element.kajt_abweichung),
                Abfragen.ErzeugeParameter("@P4", element.kajt_mandant),
                Abfragen.ErzeugeParameter("@P5", element.kajt_key_fili),
                Abfragen.ErzeugeParameter("@P6", element.kajt_kasse),
                Abfragen.ErzeugeParameter("@P7", element.kajt_key_kast),
                Abfragen.ErzeugeParameter("@P8", element.kajt_id)
            };
        }

        protected override string _ErstelleStatementFuerAbweichung()
        {
            return _SqlUpdateAbweichung;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerAbweichung(Kajt element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@P1", element.kajt_abweichung),
                Abfragen.ErzeugeParameter("@P2", element.kajt_mandant),
                Abfragen.ErzeugeParameter("@P3", element.kajt_key_fili),
                Abfragen.ErzeugeParameter("@P4", element.kajt_kasse),
                Abfragen.ErzeugeParameter("@P5", element.kajt_key_kast),
                Abfragen.ErzeugeParameter("@P6", element.kajt_id)
            };
        }

        /// <summary>
        /// Sets only key-based statements. The single-row select and delete use the five key
        /// parameters that _ErstelleParameterListeFuerLoeschung binds.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectEinen = "SELECT * FROM dbo.kajt WHERE kajt_mandant = @KajtMandant " +
                " AND kajt_key_fili = @KajtKeyFili " +
                " AND kajt_kasse = @KajtKasse " +
                " AND kajt_key_kast = @KajtKeyKast " +
                " AND kajt_id = @KajtId";
            _SqlDelete = "DELETE FROM dbo.kajt WHERE kajt_mandant = @KajtMandant " +
                " AND kajt_key_fili = @KajtKeyFili " +
                " AND kajt_kasse = @KajtKasse " +
                " AND kajt_key_kast = @KajtKeyKast " +
                " AND kajt_id = @KajtId";
            // Deletes all rows of one mandant, whatever the other key columns hold.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.kajt WHERE kajt_mandant = @Mandant";
        }

        /// <summary>
        /// Both checked fields are bytes, so only 0 is rejected; kajt_id, kajt_key_fili and
        /// kajt_key_kast pass unchecked.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kajt element)
        {
            if (element.kajt_mandant <= 0 || element.kajt_kasse <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// kajt_anlagedatum and kajt_zertifikat_laenge are read as non-nullable types, unlike the
        /// nullable dates in Kajs, and kajt_tse_log comes back as a byte array. Status Unveraendert
        /// marks the object as matching the stored row.
        /// </summary>
        public override Kajt ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Kajt
            {
                kajt_mandant = _ErmittleWert<byte>(datensatz, "kajt_mandant"),
                kajt_key_fili = _ErmittleWert<int>(datensatz, "kajt_key_fili"),
                kajt_kasse = _ErmittleWert<byte>(datensatz, "kajt_kasse"),
                kajt_kasse_id = _ErmittleWert<string>(datensatz, "kajt_kasse_id"),
                kajt_key_kast = _ErmittleWert<int>(datensatz, "kajt_key_kast"),
                kajt_id = _ErmittleWert<int>(datensatz, "kajt_id"),
                kajt_serial = _ErmittleWert<string>(datensatz, "kajt_serial"),
                kajt_sig_algo = _ErmittleWert<string>(datensatz, "kajt_sig_algo"),
                kajt_zeitformat = _ErmittleWert<string>(datensatz, "kajt_zeitformat"),
                kajt_pd_encoding = _ErmittleWert<string>(datensatz, "kajt_pd_encoding"),
                kajt_public_key = _ErmittleWert<string>(datensatz, "kajt_public_key"),
                kajt_anlagedatum = _ErmittleWert<DateTime>(datensatz, "kajt_anlagedatum"),
                kajt_zertifikat = _ErmittleWert<string>(datensatz, "kajt_zertifikat"),
                kajt_zertifikat_laenge = _ErmittleWert<int>(datensatz, "kajt_zertifikat_laenge"),
                kajt_pruefsumme = _ErmittleWert<string>(datensatz, "kajt_pruefsumme"),
                kajt_vergleich = _ErmittleWert<string>(datensatz, "kajt_vergleich"),
                kajt_abweichung = _ErmittleWert<bool>(datensatz, "kajt_abweichung"),
                kajt_tse_log = _ErmittleWert<byte[]>(datensatz, "kajt_tse_log"),
                Status = ElementStatus.Unveraendert
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kajt element)
        {
            return new IDataParameter[]
            {
               Abfragen.ErzeugeParameter("@KajtMandant", element.kajt_mandant),
                Abfragen.ErzeugeParameter("@KajtKeyFili", element.kajt_key_fili),
                Abfragen.ErzeugeParameter("@KajtKasse", element.kajt_kasse),
                Abfragen.ErzeugeParameter("@KajtKeyKast", element.kajt_key_kast),
                Abfragen.ErzeugeParameter("@KajtId", element.kajt_id)
            };
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with the result of a fresh KajtPruefung for this
        /// element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kajt element)
        {
            AktuelleFehlermeldungen = new KajtPruefung().Pruefe(element);
        }
    }
}
