/*
 * Reads, reserves and writes rows of the dbo.guts table for one mandant, turning each row into a
 * Guts object and each Guts back into named SQL parameters. The SQL texts are set in two overrides
 * that the base DatenMapper calls. The custom methods check the server parameter, initialise the
 * mapper and then run those texts through Abfragen. The three custom queries work together:
 * HoleOffeneGutscheinartenFuerFilter lists the voucher type and amount pairs still open for a
 * branch and till, HoleNaechstenOffenenGutscheinFuerFilter picks the voucher with the lowest key
 * for one pair, and ReserviereGutschein sets that voucher to status 6.
 */
namespace ElvoNex.Datenzugriff
{
    using GlobaleDefinitionen;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Mapper für Gutscheine (Tabelle guts)
    /// </summary>
    public class GutsMapper : DatenMapper<Guts>, IGutsMapper
    {
        /// <summary>
        /// Server-SQL-Statement zum Holen der von der aktuellen Filiale/Kasse noch offenen Gutscheinarten
        /// </summary>
        private string _SqlOffeneGutscheinarten;

        /// <summary>
        /// Server-SQL-Statement zum Holen des von der aktuellen Filiale/Kasse noch offenen Gutscheins anhand der Gutschein-Art und Betrag
        /// </summary>
        private string _SqlNaechstenOffenenGutschein;

        /// <summary>
        /// Server-SQL-Statement zum Reservieren eines Gutscheins
        /// </summary>
        private string _SqlReserviereGutschein;

        /// <summary>
        /// SQL-Statements der Kindklasse zusätzlich definieren.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // This override and _DefiniereGenerierteSqlStatements both assign _SqlSelectAlle,
            // _SqlInsert and _SqlUpdate, so which text is in effect depends on the order in which
            // the base class calls the two overrides. The <<PlatzhalterWhere>> token is not SQL,
            // so it must be replaced before the statement can run; it sits after the fixed mandant
            // condition.
            _SqlSelectAlle = @"
SELECT * FROM dbo.guts 
 WHERE guts_mandant = @Mandant
 <<PlatzhalterWhere>>";
            // Beachte: dieses dynamische Statement wird nur für die Filialisten benötigt
            _SqlSelectKurzliste = "SELECT guts_mandant FROM dbo.guts WHERE guts_mandant = @Mandant";

            // nur die noch für die Filiale und die Kasse offenen Gutscheine
            _SqlOffeneGutscheinarten = @"
SELECT DISTINCT guta_bez, guts_betrag_erstellt, CONVERT(VARCHAR(20), guta_key_guta) + '#' + CONVERT(VARCHAR(20), guts_betrag_erstellt) AS 'cKey'
  FROM dbo.guts WITH (NOLOCK)
  LEFT JOIN dbo.guta WITH (NOLOCK) ON guta_mandant = guts_mandant AND guta_key_guta = guts_key_guta
 WHERE guts_mandant            = @GutsMandant
   AND guts_key_fili           = @GutsKeyFili
   AND guts_kasse              = @GutsKasse
   AND guts_fuer_verkauf       = 1
   AND ISNULL(guts_nummer, '') > ''
   AND guts_status             = 1
   AND (guts_gueltig_bis IS NULL OR guts_gueltig_bis  > GETDATE())
   AND guts_gesperrt IS NULL
   AND guts_gutscheintyp       = 0
 ORDER BY guta_bez, guts_betrag_erstellt";

            // den Gutschein der Filiale/Kasse, der bei der Gutscheinart/Betrag noch offen ist und der als erster eingelöst werden müsste
            _SqlNaechstenOffenenGutschein = @"
SELECT TOP 1 *
  FROM dbo.guts WITH (NOLOCK)
 WHERE guts_mandant            = @GutsMandant
   AND guts_key_fili           = @GutsKeyFili
   AND guts_kasse              = @GutsKasse
   AND guts_key_guta           = @GutsKeyGuta
   AND guts_betrag_erstellt    = @GutsBetragErstellt
   AND guts_fuer_verkauf       = 1
   AND ISNULL(guts_nummer, '') > ''
   AND guts_Status             = 1
   AND guts_gesperrt IS NULL
   AND guts_gutscheintyp       = 0
   AND (guts_gueltig_bis IS NULL OR guts_gueltig_bis  > GETDATE())
 ORDER BY guts_key_guts";

            // Reservation sets status 6 and stamps guts_editdat with the server time. The WHERE
            // clause has only the three key columns and none of the open-voucher conditions used
            // in the two queries above. The changed-row count therefore shows whether the key
            // triple exists, not whether the voucher was still open.
            _SqlReserviereGutschein = @"
UPDATE [dbo].[guts] SET guts_Status = 6, guts_editdat = GETDATE()
 WHERE guts_mandant  = @GutsMandant
   AND guts_key_guta = @GutsKeyGuta
   AND guts_key_guts = @GutsKeyGuts";

            // Leaves guts_key_guts out of the column list, so the key is not taken from the
            // object. It writes @GutsBetragErstellt into both guts_Betrag_erstellt and
            // guts_startwert, so a voucher inserted with 50.00 gets guts_startwert 50.00 whatever
            // the object's guts_startwert holds. It also writes guts_gutscheintyp but not
            // guts_key_kast, guts_bonnr, guts_kassenbonnummer or guts_aktion.
            _SqlInsert = @"INSERT dbo.guts (guts_key_guta, guts_mandant, guts_nummer,
   guts_key_fili, guts_key_fili_eingeloest, guts_Kasse, guts_kasse_eingeloest,
   guts_Status, guts_erzeugt, guts_gueltig_von, guts_gueltig_bis,
   guts_verkauft, guts_eingeloest, guts_gesperrt, guts_verkauft_an,
   guts_eingeloest_von, guts_Betrag_erstellt, guts_betrag_eingeloest, guts_erzeugt_von,
   guts_verkauft_von_pers, guts_eingeloest_von_pers, guts_gesperrt_von, guts_Bemerkung,
   guts_fuer_verkauf, guts_editor, guts_Editdat, guts_mwst, guts_startwert, guts_gutscheintyp) VALUES (@GutsKeyGuta, @GutsMandant, @GutsNummer,
   @GutsKeyFili, @GutsKeyFiliEingeloest, @GutsKasse, @GutsKasseEingeloest,
   @GutsStatus, @GutsErzeugt, @GutsGueltigVon, @GutsGueltigBis,
   @GutsVerkauft, @GutsEingeloest, @GutsGesperrt, @GutsVerkauftAn,
   @GutsEingeloestVon, @GutsBetragErstellt, @GutsBetragEingeloest, @GutsErzeugtVon,
   @GutsVerkauftVonPers, @GutsEingeloestVonPers, @GutsGesperrtVon, @GutsBemerkung,
   @GutsFuerVerkauf, @GutsEditor, @GutsEditdat, @GutsMwst, @GutsBetragErstellt, @GutsGutscheintyp)";

            // abweichend von der Generierung: Felder 'guts_key_guts', 'guts_startwert', 'guts_key_kast', 'guts_bonnr', 'guts_kassenbonnummer', 'guts_aktion' werden im Update nicht zugelassen
            _SqlUpdate = @" UPDATE dbo.guts
    SET guts_nummer = @GutsNummer, 
        guts_key_fili = @GutsKeyFili, 
        guts_key_fili_eingeloest = @GutsKeyFiliEingeloest, 
        guts_Kasse = @GutsKasse, 
        guts_kasse_eingeloest = @GutsKasseEingeloest, 
        guts_Status = @GutsStatus, 
        guts_erzeugt = @GutsErzeugt, 
        guts_gueltig_von = @GutsGueltigVon, 
        guts_gueltig_bis = @GutsGueltigBis, 
        guts_verkauft = @GutsVerkauft, 
        guts_eingeloest = @GutsEingeloest, 
        guts_gesperrt = @GutsGesperrt, 
        guts_verkauft_an = @GutsVerkauftAn, 
        guts_eingeloest_von = @GutsEingeloestVon, 
        guts_Betrag_erstellt = @GutsBetragErstellt, 
        guts_betrag_eingeloest = @GutsBetragEingeloest, 
        guts_erzeugt_von = @GutsErzeugtVon, 
        guts_verkauft_von_pers = @GutsVerkauftVonPers, 
        guts_eingeloest_von_pers = @GutsEingeloestVonPers, 
        guts_gesperrt_von = @GutsGesperrtVon, 
        guts_Bemerkung = @GutsBemerkung, 
        guts_fuer_verkauf = @GutsFuerVerkauf, 
        guts_editor = @GutsEditor, 
        guts_Editdat = @GutsEditdat, 
        guts_mwst = @GutsMwst, 
        guts_gutscheintyp = @GutsGutscheintyp WHERE guts_key_guts = @GutsKeyGuts
   AND guts_key_guta = @GutsKeyGuta
   AND guts_mandant = @GutsMandant";
        }

        /// <summary>
        /// Liste der für die Filiale und Kasse offenen und zulässigen Gutscheine zurückgeben
        /// </summary>
        /// <param name="parameter">
        /// [Filiale]:             Filiale
        /// [Ursprung]:            Kasse
        /// </param>
        /// <returns><see cref="List{Gutscheinart}"/></returns>
        public List<Gutscheinart> HoleOffeneGutscheinartenFuerFilter(ServerParameter parameter)
        {
            // The base checks and setup run before int.Parse reads Filiale and Ursprung from the
            // same parameter below.
            this._PruefeServerParameter(parameter);
            this._Initialisiere();

            // Filiale and Ursprung arrive as strings and are parsed as int before the database is
            // touched. A non-numeric value throws FormatException, a value beyond int range throws
            // OverflowException and null throws ArgumentNullException.
            IDataParameter[] parameterListe =
            {
                // Ersetzte Platzhalter im Statement
                this.Abfragen.ErzeugeParameter("@GutsMandant", parameter.Mandant),
                this.Abfragen.ErzeugeParameter("@GutsKeyFili", int.Parse(parameter.Filiale)),
                this.Abfragen.ErzeugeParameter("@GutsKasse",   int.Parse(parameter.Ursprung))
            };
            // The query returns one row per distinct name, amount and key. A voucher counts only
            // if it is for sale and has a number that is neither NULL nor empty (ISNULL turns NULL
            // into '', and '' is not > ''). It must also have status 1, no end date or one still
            // in the future, no block date and type 0. Because the type table is LEFT JOINed,
            // guta_bez can be NULL when the type row is missing. With no match the list stays
            // empty.
            List<Gutscheinart> gutscheine = new List<Gutscheinart>();

            // Datenbank-Statement ausführen
            using (IDataReader dr = Abfragen.ErstelleReader(parameter, this._PasseStatementAn(this._SqlOffeneGutscheinarten), parameterListe)) 
            {
                // Rows arrive sorted by type name, then amount, and are appended in that order.
                while (dr.Read())
                {
                    // cKey joins the type key and the created amount with '#'. For example, type 3
                    // with an amount stored as 25.00 gives "3#25.00". These are the same two
                    // values HoleNaechstenOffenenGutscheinFuerFilter takes as gutscheinartKey and
                    // betrag.
                    gutscheine.Add(new Gutscheinart
                                       {
                                           Key = _ErmittleWert<string>(dr, "cKey"),
                                           Bezeichnung = _ErmittleWert<string>(dr, "guta_bez"),
                                           Betrag = _ErmittleWert<decimal>(dr, "guts_betrag_erstellt")
                                       });
                }
                // Closes the reader explicitly; leaving the using block disposes it again
                // afterwards.
                dr.Close();
            }

            return gutscheine;
        }

        /// <summary>
        /// Den auf der Filiale und Kasse zur Gutscheinart und Betrag noch offenen Gutschein zurückgeben
        /// </summary>
        /// <param name="parameter">
        /// [Filiale]:             Filiale
        /// [Ursprung]:            Kasse
        /// </param>
        /// <param name="gutscheinartKey">Schlüssel der Gutscheinart</param>
        /// <param name="betrag">Zu erwartender Betrag</param>
        /// <returns>Guts</returns>
        public Guts HoleNaechstenOffenenGutscheinFuerFilter(ServerParameter parameter, int gutscheinartKey, decimal betrag)
        {
            this._PruefeServerParameter(parameter);
            this._Initialisiere();

            // Same branch and till parsing as in HoleOffeneGutscheinartenFuerFilter, with the same
            // exceptions. The type key and created amount narrow the query to one pair. The amount
            // must be equal as a decimal, so 25 matches 25.00 but 25.01 does not.
            IDataParameter[] parameterListe =
            {
                // Ersetzte Platzhalter im Statement
                this.Abfragen.ErzeugeParameter("@GutsMandant",       parameter.Mandant),
                this.Abfragen.ErzeugeParameter("@GutsKeyFili",       int.Parse(parameter.Filiale)),
                this.Abfragen.ErzeugeParameter("@GutsKasse",         int.Parse(parameter.Ursprung)),
                this.Abfragen.ErzeugeParameter("@GutsKeyGuta",       gutscheinartKey),
                this.Abfragen.ErzeugeParameter("@GutsBetragErstellt", betrag)
            };

            // Stays null when no voucher matches, so callers get null rather than an exception.
            Guts gutschein = null;

            // Datenbank-Statement ausführen
            using (IDataReader dr = Abfragen.ErstelleReader(parameter, this._PasseStatementAn(this._SqlNaechstenOffenenGutschein), parameterListe))
            {
                // TOP 1 with ORDER BY guts_key_guts yields at most one row, the open voucher with
                // the lowest key, so the loop body runs once or not at all.
                while (dr.Read())
                {
                    // ErzeugeDatenObjektAus reads every guts column, which the SELECT * of this
                    // query provides.
                    gutschein = this.ErzeugeDatenObjektAus(dr);
                }
            }

            return gutschein;
        }

        /// <summary>
        /// Marks one voucher as reserved by setting its status to 6, and throws when no row with
        /// the given mandant, type key and voucher key is changed. Branch and till in the server
        /// parameter are not part of the statement; only the mandant is taken from it.
        /// </summary>
        public void ReserviereGutschein(ServerParameter parameter, int gutscheinartKey, int gutscheinKey)
        {
            this._PruefeServerParameter(parameter);
            this._Initialisiere();

            IDataParameter[] parameterListe =
            {
                // Ersetzte Platzhalter im Statement
                this.Abfragen.ErzeugeParameter("@GutsMandant",  parameter.Mandant),
                this.Abfragen.ErzeugeParameter("@GutsKeyGuta",  gutscheinartKey),
                this.Abfragen.ErzeugeParameter("@GutsKeyGuts",  gutscheinKey)
            };

            // The returned value is treated as the number of rows the UPDATE changed.
            int anzahlBetroffeneZeilen = Abfragen.FuehreStatementAus(parameter, this._PasseStatementAn(this._SqlReserviereGutschein), parameterListe);

            // Anything below 1 counts as failure; a count above 1 is accepted without further
            // check.
            if (anzahlBetroffeneZeilen < 1)
            {
                // A plain Exception with a fixed message, so callers cannot tell this case apart
                // by exception type.
                throw new Exception("Der Gutschein konnte nicht reserviert werden.");
            }
        }

        /// <summary>
        /// SQL Statements, die durch den SQL-Generator am System erzeugt wurden.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // This select-all has no <<PlatzhalterWhere>> token, unlike the one set in
            // _DefiniereZusaetzlicheSqlStatements.
            _SqlSelectAlle = "SELECT * FROM dbo.guts WHERE guts_mandant = @Mandant";

            // Select, delete and update find a row by guts_key_guts, guts_key_guta and
            // guts_mandant together. These are the same three values that
            // _ErstelleParameterListeFuerLoeschung supplies.
            _SqlSelectEinen = @"SELECT * FROM dbo.guts
 WHERE guts_key_guts = @GutsKeyGuts
   AND guts_key_guta = @GutsKeyGuta
   AND guts_mandant = @GutsMandant";

            _SqlDelete = @"DELETE FROM dbo.guts
 WHERE guts_key_guts = @GutsKeyGuts
   AND guts_key_guta = @GutsKeyGuta
   AND guts_mandant = @GutsMandant";

            // Unlike the update in _DefiniereZusaetzlicheSqlStatements, this one also writes
            // guts_startwert, guts_key_kast, guts_bonnr, guts_kassenbonnummer and guts_aktion. It
            // does not write guts_gutscheintyp.
            _SqlUpdate = @" UPDATE dbo.guts
    SET guts_nummer = @GutsNummer, 
        guts_key_fili = @GutsKeyFili, 
        guts_key_fili_eingeloest = @GutsKeyFiliEingeloest, 
        guts_Kasse = @GutsKasse, 
        guts_kasse_eingeloest = @GutsKasseEingeloest, 
        guts_Status = @GutsStatus, 
        guts_erzeugt = @GutsErzeugt, 
        guts_gueltig_von = @GutsGueltigVon, 
        guts_gueltig_bis = @GutsGueltigBis, 
        guts_verkauft = @GutsVerkauft, 
        guts_eingeloest = @GutsEingeloest, 
        guts_gesperrt = @GutsGesperrt, 
        guts_verkauft_an = @GutsVerkauftAn, 
        guts_eingeloest_von = @GutsEingeloestVon, 
        guts_Betrag_erstellt = @GutsBetragErstellt, 
        guts_betrag_eingeloest = @GutsBetragEingeloest, 
        guts_erzeugt_von = @GutsErzeugtVon, 
        guts_verkauft_von_pers = @GutsVerkauftVonPers, 
        guts_eingeloest_von_pers = @GutsEingeloestVonPers, 
        guts_gesperrt_von = @GutsGesperrtVon, 
        guts_Bemerkung = @GutsBemerkung, 
        guts_fuer_verkauf = @GutsFuerVerkauf, 
        guts_editor = @GutsEditor, 
        guts_Editdat = @GutsEditdat, 
        guts_mwst = @GutsMwst, 
        guts_startwert = @GutsStartwert, 
        guts_key_kast = @GutsKeyKast, 
        guts_bonnr = @GutsBonnr, 
        guts_kassenbonnummer = @GutsKassenbonnummer, 
        guts_aktion = @GutsAktion WHERE guts_key_guts = @GutsKeyGuts
   AND guts_key_guta = @GutsKeyGuta
   AND guts_mandant = @GutsMandant";

            // Takes guts_key_guts from the object and fills guts_startwert from its own parameter.
            // There is no guts_gutscheintyp column, so that value is left to the table definition.
            _SqlInsert = @"INSERT dbo.guts (guts_key_guts, guts_key_guta, guts_mandant, guts_nummer,
   guts_key_fili, guts_key_fili_eingeloest, guts_Kasse, guts_kasse_eingeloest,
   guts_Status, guts_erzeugt, guts_gueltig_von, guts_gueltig_bis,
   guts_verkauft, guts_eingeloest, guts_gesperrt, guts_verkauft_an,
   guts_eingeloest_von, guts_Betrag_erstellt, guts_betrag_eingeloest, guts_erzeugt_von,
   guts_verkauft_von_pers, guts_eingeloest_von_pers, guts_gesperrt_von, guts_Bemerkung,
   guts_fuer_verkauf, guts_editor, guts_Editdat, guts_mwst,
   guts_startwert, guts_key_kast, guts_bonnr, guts_kassenbonnummer,
   guts_aktion) VALUES (@GutsKeyGuts, @GutsKeyGuta, @GutsMandant, @GutsNummer,
   @GutsKeyFili, @GutsKeyFiliEingeloest, @GutsKasse, @GutsKasseEingeloest,
   @GutsStatus, @GutsErzeugt, @GutsGueltigVon, @GutsGueltigBis,
   @GutsVerkauft, @GutsEingeloest, @GutsGesperrt, @GutsVerkauftAn,
   @GutsEingeloestVon, @GutsBetragErstellt, @GutsBetragEingeloest, @GutsErzeugtVon,
   @GutsVerkauftVonPers, @GutsEingeloestVonPers, @GutsGesperrtVon, @GutsBemerkung,
   @GutsFuerVerkauf, @GutsEditor, @GutsEditdat, @GutsMwst,
   @GutsStartwert, @GutsKeyKast, @GutsBonnr, @GutsKassenbonnummer,
   @GutsAktion)";

            // As written, it removes every guts row of the mandant in @Mandant and has no
            // placeholder for further conditions.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.guts WHERE guts_mandant = @Mandant";
        }

        /// <summary>
        /// Beim Update und Delete müssen bestimmte Felder zum Lokalisieren der zu ändernden Datensätze gefüllt sein.
        /// </summary>
        /// <param name="element"></param>
        protected override void _PruefeSchluesselFelder(Guts element)
        {
            // Only the mandant is checked. guts_mandant is a byte, so the test rejects only 0. The
            // voucher and type keys used in the WHERE clauses are not checked here.
            if (element.guts_mandant <= 0)
            {
                // Thrown without a message, so callers see only the exception type.
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Wandelt einen geholten Datensatz in eine Instanz der Abbildungsklasse um.
        /// </summary>
        /// <param name="datensatz"></param>
        /// <returns></returns>
        public override Guts ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Column names are passed as the statements spell them, including mixed case such as
            // guts_Kasse and guts_Betrag_erstellt. The object is marked Unveraendert because it
            // matches the row just read.
            return new Guts
            {
                guts_key_guts = _ErmittleWert<int>(datensatz, "guts_key_guts"),
                guts_key_guta = _ErmittleWert<int>(datensatz, "guts_key_guta"),
                guts_mandant = _ErmittleWert<byte>(datensatz, "guts_mandant"),
                guts_nummer = _ErmittleWert<string>(datensatz, "guts_nummer"),
                guts_key_fili = _ErmittleWert<int>(datensatz, "guts_key_fili"),
                guts_key_fili_eingeloest = _ErmittleWert<int?>(datensatz, "guts_key_fili_eingeloest"),
                guts_kasse = _ErmittleWert<byte>(datensatz, "guts_Kasse"),
                guts_kasse_eingeloest = _ErmittleWert<byte?>(datensatz, "guts_kasse_eingeloest"),
                guts_status = _ErmittleWert<byte>(datensatz, "guts_Status"),
                guts_erzeugt = _ErmittleWert<DateTime>(datensatz, "guts_erzeugt"),
                guts_gueltig_von = _ErmittleWert<DateTime>(datensatz, "guts_gueltig_von"),
                guts_gueltig_bis = _ErmittleWert<DateTime?>(datensatz, "guts_gueltig_bis"),
                guts_verkauft = _ErmittleWert<DateTime?>(datensatz, "guts_verkauft"),
                guts_eingeloest = _ErmittleWert<DateTime?>(datensatz, "guts_eingeloest"),
                guts_gesperrt = _ErmittleWert<DateTime?>(datensatz, "guts_gesperrt"),
                guts_verkauft_an = _ErmittleWert<int?>(datensatz, "guts_verkauft_an"),
                guts_eingeloest_von = _ErmittleWert<int?>(datensatz, "guts_eingeloest_von"),
                guts_betrag_erstellt = _ErmittleWert<decimal>(datensatz, "guts_Betrag_erstellt"),
                guts_betrag_eingeloest = _ErmittleWert<decimal>(datensatz, "guts_betrag_eingeloest"),
                guts_erzeugt_von = _ErmittleWert<short>(datensatz, "guts_erzeugt_von"),
                guts_verkauft_von_pers = _ErmittleWert<int?>(datensatz, "guts_verkauft_von_pers"),
                guts_eingeloest_von_pers = _ErmittleWert<int?>(datensatz, "guts_eingeloest_von_pers"),
                guts_gesperrt_von = _ErmittleWert<short?>(datensatz, "guts_gesperrt_von"),
                guts_bemerkung = _ErmittleWert<string>(datensatz, "guts_Bemerkung"),
                guts_fuer_verkauf = _ErmittleWert<bool?>(datensatz, "guts_fuer_verkauf"),
                guts_editor = _ErmittleWert<short>(datensatz, "guts_editor"),
                guts_editdat = _ErmittleWert<DateTime>(datensatz, "guts_Editdat"),
                guts_mwst = _ErmittleWert<bool>(datensatz, "guts_mwst"),
                guts_startwert = _ErmittleWert<decimal>(datensatz, "guts_startwert"),
                guts_key_kast = _ErmittleWert<int?>(datensatz, "guts_key_kast"),
                guts_bonnr = _ErmittleWert<int?>(datensatz, "guts_bonnr"),
                guts_kassenbonnummer = _ErmittleWert<string>(datensatz, "guts_kassenbonnummer"),
                guts_aktion = _ErmittleWert<byte>(datensatz, "guts_aktion"),
                guts_gutscheintyp = _ErmittleWert<byte>(datensatz, "guts_gutscheintyp"),

                Status = ElementStatus.Unveraendert
            };
        }

        /// <summary>
        /// Parameterliste zum Update oder Insert erstellen.
        /// </summary>
        /// <param name="element">abzuspeichernde Instanz</param>
        /// <returns></returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Guts element)
        {
            // One list serves both insert and update texts, so it holds the union of their
            // parameters. The insert from _DefiniereZusaetzlicheSqlStatements uses neither
            // @GutsKeyGuts nor @GutsStartwert, and the generated update does not use
            // @GutsGutscheintyp. A new column needs a parameter here and in whichever texts are in
            // effect.
            return new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@GutsKeyGuts", element.guts_key_guts),
                    Abfragen.ErzeugeParameter("@GutsKeyGuta", element.guts_key_guta),
                    Abfragen.ErzeugeParameter("@GutsMandant", element.guts_mandant),
                    Abfragen.ErzeugeParameter("@GutsNummer", element.guts_nummer),
                    Abfragen.ErzeugeParameter("@GutsKeyFili", element.guts_key_fili),
                    Abfragen.ErzeugeParameter("@GutsKeyFiliEingeloest", element.guts_key_fili_eingeloest),
                    Abfragen.ErzeugeParameter("@GutsKasse", element.guts_kasse),
                    Abfragen.ErzeugeParameter("@GutsKasseEingeloest", element.guts_kasse_eingeloest),
                    Abfragen.ErzeugeParameter("@GutsStatus", element.guts_status),
                    Abfragen.ErzeugeParameter("@GutsErzeugt", element.guts_erzeugt),
                    Abfragen.ErzeugeParameter("@GutsGueltigVon", element.guts_gueltig_von),
                    Abfragen.ErzeugeParameter("@GutsGueltigBis", element.guts_gueltig_bis),
                    Abfragen.ErzeugeParameter("@GutsVerkauft", element.guts_verkauft),
                    Abfragen.ErzeugeParameter("@GutsEingeloest", element.guts_eingeloest),
                    Abfragen.ErzeugeParameter("@GutsGesperrt", element.guts_gesperrt),
                    Abfragen.ErzeugeParameter("@GutsVerkauftAn", element.guts_verkauft_an),
                    Abfragen.ErzeugeParameter("@GutsEingeloestVon", element.guts_eingeloest_von),
                    Abfragen.ErzeugeParameter("@GutsBetragErstellt", element.guts_betrag_erstellt),
                    Abfragen.ErzeugeParameter("@GutsBetragEingeloest", element.guts_betrag_eingeloest),
                    Abfragen.ErzeugeParameter("@GutsErzeugtVon", element.guts_erzeugt_von),
                    Abfragen.ErzeugeParameter("@GutsVerkauftVonPers", element.guts_verkauft_von_pers),
                    Abfragen.ErzeugeParameter("@GutsEingeloestVonPers", element.guts_eingeloest_von_pers),
                    Abfragen.ErzeugeParameter("@GutsGesperrtVon", element.guts_gesperrt_von),
                    Abfragen.ErzeugeParameter("@GutsBemerkung", element.guts_bemerkung),
                    Abfragen.ErzeugeParameter("@GutsFuerVerkauf", element.guts_fuer_verkauf),
                    Abfragen.ErzeugeParameter("@GutsEditor", element.guts_editor),
                    Abfragen.ErzeugeParameter("@GutsEditdat", element.guts_editdat),
                    Abfragen.ErzeugeParameter("@GutsMwst", element.guts_mwst),
                    Abfragen.ErzeugeParameter("@GutsStartwert", element.guts_startwert),
                    Abfragen.ErzeugeParameter("@GutsKeyKast", element.guts_key_kast),
                    Abfragen.ErzeugeParameter("@GutsBonnr", element.guts_bonnr),
                    Abfragen.ErzeugeParameter("@GutsKassenbonnummer", element.guts_kassenbonnummer),
                    Abfragen.ErzeugeParameter("@GutsAktion", element.guts_aktion),
                    Abfragen.ErzeugeParameter("@GutsGutscheintyp", element.guts_gutscheintyp)
                };
        }

        /// <summary>
        /// Parameterliste zum Löschen der angegebenen Instanz- Pks müssen komplett angegeben werden.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Guts element)
        {
            // The three values match the WHERE clauses of _SqlDelete and _SqlSelectEinen.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@GutsKeyGuts", element.guts_key_guts),
                       Abfragen.ErzeugeParameter("@GutsKeyGuta", element.guts_key_guta),
                       Abfragen.ErzeugeParameter("@GutsMandant", element.guts_mandant)                       
                   };
        }

        /// <summary>
        /// Datenvalidierung lt. Pflichtenheft
        /// </summary>
        /// <param name="element"></param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Guts element)
        {
            // Replaces AktuelleFehlermeldungen with the result of GutsPruefung.Pruefe for this
            // element instead of adding to earlier messages.
            AktuelleFehlermeldungen = new GutsPruefung().Pruefe(element);
        }
    }
}
