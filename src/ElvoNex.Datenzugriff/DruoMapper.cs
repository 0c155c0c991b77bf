/*
 * Maps rows of the dbo.druo table to GlobaleDefinitionen.Druo objects and back, by overriding the
 * hooks of DatenMapper that supply SQL texts, parameter lists, key checks and validation. A row is
 * identified by four columns: druo_mandant, druo_key_fili, druo_kasse and drnummer. The single-row
 * select, update and delete all filter on that same key, while the list queries and the bulk
 * delete filter on the client column alone. Reading goes through ErzeugeDatenObjektAus, writing
 * through the parameter list built from an element, and validation through DruoPruefung. Column
 * names, @-placeholders, mapping entries and parameter entries must stay in step whenever a column
 * is added or renamed.
 */
using System.Data;
using System.Data.SqlClient;
using GlobaleDefinitionen;
using GlobaleDefinitionen.DSKasse;
using GlobaleDefinitionen.DSKasse.Datensaetze;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Stammdaten Druckausgabe Unterseite
	/// </summary>
	public class DruoMapper : DatenMapper<GlobaleDefinitionen.Druo>, IDruoMapper
	{
		#region überschriebene Funktionen
		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			// Returns only the client column, so a client with several print entries yields one
			// identical row per entry; for example, three entries for client 1 give three rows
			// that each hold 1.
			_SqlSelectKurzliste = "SELECT druo_mandant FROM dbo.druo WHERE druo_mandant = @Mandant";

			// SELECT * returns every column, and ErzeugeDatenObjektAus then looks each one up by
			// name, so a column renamed in the table must be renamed there too.
			_SqlSelectAlle = "SELECT * FROM dbo.druo WHERE druo_mandant = @Mandant";
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			// Loads an entry by its full four-part key; if no row carries that key, the query
			// returns no row.
			_SqlSelectEinen = "SELECT * FROM dbo.druo WHERE druo_mandant = @DruoMandant "
			+ "  AND druo_key_fili = @DruoKeyFili "
			+ "  AND druo_kasse = @DruoKasse "
			+ "  AND drnummer = @Drnummer";

			// Deletes by the same four-part key, and _ErstelleParameterListeFuerLoeschung supplies
			// exactly these four placeholders.
			_SqlDelete = "DELETE FROM dbo.druo WHERE druo_mandant = @DruoMandant "
			+ "  AND druo_key_fili = @DruoKeyFili "
			+ "  AND druo_kasse = @DruoKasse "
			+ "  AND drnummer = @Drnummer";

			// Writes every non-key column plus the editor and edit date, but none of the four key
			// columns. An update therefore can never move a row to another client, branch,
			// register or number; changing a key needs a delete followed by an insert. If the key
			// matches no row, the statement changes nothing.
			_SqlUpdate = " UPDATE dbo.druo"
			+ "    SET drname = @Drname, "
			+ "        druckspalten = @Druckspalten, "
			+ "        schneiden = @Schneiden, "
			+ "        schnittlänge = @Schnittlänge, "
			+ "        vorschub = @Vorschub, "
			+ "        drucker = @Drucker, "
			+ "        berichtname = @Berichtname, "
			+ "        euro = @Euro, "
			+ "        red_vk = @RedVk, "
			+ "        barcode = @Barcode, "
			+ "        mwstdruck = @Mwstdruck, "
			+ "        rabatt_text = @RabattText, "
			+ "        liefname = @Liefname, "
			+ "        liefmodbez = @Liefmodbez, "
			+ "        warengruppenbez = @Warengruppenbez, "
			+ "        artikelbez = @Artikelbez, "
			+ "        beraterdruck = @Beraterdruck, "
			+ "        unterschrift = @Unterschrift, "
			+ "        druck = @Druck, "
			+ "        kopie = @Kopie, "
			+ "        zwsumme = @Zwsumme, "
			+ "        gessumme = @Gessumme, "
			+ "        sumtext = @Sumtext, "
			+ "        bkgrafik = @Bkgrafik, "
			+ "        bkgrafikpos = @Bkgrafikpos, "
			+ "        bkgv = @Bkgv, "
			+ "        bk1 = @Bk1, "
			+ "        bk1u = @Bk1u, "
			+ "        bk1f = @Bk1f, "
			+ "        bk1d = @Bk1d, "
			+ "        bk1a = @Bk1a, "
			+ "        bk1v = @Bk1v, "
			+ "        bk2 = @Bk2, "
			+ "        bk2u = @Bk2u, "
			+ "        bk2f = @Bk2f, "
			+ "        bk2d = @Bk2d, "
			+ "        bk2a = @Bk2a, "
			+ "        bk2v = @Bk2v, "
			+ "        bk3 = @Bk3, "
			+ "        bk3u = @Bk3u, "
			+ "        bk3f = @Bk3f, "
			+ "        bk3d = @Bk3d, "
			+ "        bk3a = @Bk3a, "
			+ "        bk3v = @Bk3v, "
			+ "        bk4 = @Bk4, "
			+ "        bk4u = @Bk4u, "
			+ "        bk4f = @Bk4f, "
			+ "        bk4d = @Bk4d, "
			+ "        bk4a = @Bk4a, "
			+ "        bk4v = @Bk4v, "
			+ "        bk5 = @Bk5, "
			+ "        bk5u = @Bk5u, "
			+ "        bk5f = @Bk5f, "
			+ "        bk5d = @Bk5d, "
			+ "        bk5a = @Bk5a, "
			+ "        bk5v = @Bk5v, "
			+ "        bsgrafik = @Bsgrafik, "
			+ "        bsgrafikpos = @Bsgrafikpos, "
			+ "        bsgv = @Bsgv, "
			+ "        bs1 = @Bs1, "
			+ "        bs1u = @Bs1u, "
			+ "        bs1f = @Bs1f, "
			+ "        bs1d = @Bs1d, "
			+ "        bs1a = @Bs1a, "
			+ "        bs1v = @Bs1v, "
			+ "        bs2 = @Bs2, "
			+ "        bs2u = @Bs2u, "
			+ "        bs2f = @Bs2f, "
			+ "        bs2d = @Bs2d, "
			+ "        bs2a = @Bs2a, "
			+ "        bs2v = @Bs2v, "
			+ "        bs3 = @Bs3, "
			+ "        bs3u = @Bs3u, "
			+ "        bs3f = @Bs3f, "
			+ "        bs3d = @Bs3d, "
			+ "        bs3a = @Bs3a, "
			+ "        bs3v = @Bs3v, "
			+ "        bs4 = @Bs4, "
			+ "        bs4u = @Bs4u, "
			+ "        bs4f = @Bs4f, "
			+ "        bs4d = @Bs4d, "
			+ "        bs4a = @Bs4a, "
			+ "        bs4v = @Bs4v, "
			+ "        bs5 = @Bs5, "
			+ "        bs5u = @Bs5u, "
			+ "        bs5f = @Bs5f, "
			+ "        bs5d = @Bs5d, "
			+ "        bs5a = @Bs5a, "
			+ "        bs5v = @Bs5v, "
			+ "        druo_editor = @DruoEditor, "
			+ "        druo_editdat = @DruoEditdat"
			+ " WHERE druo_mandant = @DruoMandant "
			+ "  AND druo_key_fili = @DruoKeyFili "
			+ "  AND druo_kasse = @DruoKasse "
			+ "  AND drnummer = @Drnummer";

			// Inserts all columns, including the four key columns. The column list and the VALUES
			// list are paired by position, so a column added to one must be added at the same
			// place in the other. The column schnittlänge and its placeholder contain a non-ASCII
			// letter, which this text and the parameter name must spell identically.
			_SqlInsert = "INSERT dbo.druo (druo_mandant, druo_key_fili, druo_kasse, drnummer,  "
			+ "  drname, druckspalten, schneiden, schnittlänge,  "
			+ "  vorschub, drucker, berichtname, euro,  "
			+ "  red_vk, barcode, mwstdruck, rabatt_text,  "
			+ "  liefname, liefmodbez, warengruppenbez, artikelbez,  "
			+ "  beraterdruck, unterschrift, druck, kopie,  "
			+ "  zwsumme, gessumme, sumtext, bkgrafik,  "
			+ "  bkgrafikpos, bkgv, bk1, bk1u,  "
			+ "  bk1f, bk1d, bk1a, bk1v,  "
			+ "  bk2, bk2u, bk2f, bk2d,  "
			+ "  bk2a, bk2v, bk3, bk3u,  "
			+ "  bk3f, bk3d, bk3a, bk3v,  "
			+ "  bk4, bk4u, bk4f, bk4d,  "
			+ "  bk4a, bk4v, bk5, bk5u,  "
			+ "  bk5f, bk5d, bk5a, bk5v,  "
			+ "  bsgrafik, bsgrafikpos, bsgv, bs1,  "
			+ "  bs1u, bs1f, bs1d, bs1a,  "
			+ "  bs1v, bs2, bs2u, bs2f,  "
			+ "  bs2d, bs2a, bs2v, bs3,  "
			+ "  bs3u, bs3f, bs3d, bs3a,  "
			+ "  bs3v, bs4, bs4u, bs4f,  "
			+ "  bs4d, bs4a, bs4v, bs5,  "
			+ "  bs5u, bs5f, bs5d, bs5a,  "
			+ "  bs5v, druo_editor, druo_editdat) VALUES (@DruoMandant, @DruoKeyFili, @DruoKasse, @Drnummer,  "
			+ "  @Drname, @Druckspalten, @Schneiden, @Schnittlänge,  "
			+ "  @Vorschub, @Drucker, @Berichtname, @Euro,  "
			+ "  @RedVk, @Barcode, @Mwstdruck, @RabattText,  "
			+ "  @Liefname, @Liefmodbez, @Warengruppenbez, @Artikelbez,  "
			+ "  @Beraterdruck, @Unterschrift, @Druck, @Kopie,  "
			+ "  @Zwsumme, @Gessumme, @Sumtext, @Bkgrafik,  "
			+ "  @Bkgrafikpos, @Bkgv, @Bk1, @Bk1u,  "
			+ "  @Bk1f, @Bk1d, @Bk1a, @Bk1v,  "
			+ "  @Bk2, @Bk2u, @Bk2f, @Bk2d,  "
			+ "  @Bk2a, @Bk2v, @Bk3, @Bk3u,  "
			+ "  @Bk3f, @Bk3d, @Bk3a, @Bk3v,  "
			+ "  @Bk4, @Bk4u, @Bk4f, @Bk4d,  "
			+ "  @Bk4a, @Bk4v, @Bk5, @Bk5u,  "
			+ "  @Bk5f, @Bk5d, @Bk5a, @Bk5v,  "
			+ "  @Bsgrafik, @Bsgrafikpos, @Bsgv, @Bs1,  "
			+ "  @Bs1u, @Bs1f, @Bs1d, @Bs1a,  "
			+ "  @Bs1v, @Bs2, @Bs2u, @Bs2f,  "
			+ "  @Bs2d, @Bs2a, @Bs2v, @Bs3,  "
			+ "  @Bs3u, @Bs3f, @Bs3d, @Bs3a,  "
			+ "  @Bs3v, @Bs4, @Bs4u, @Bs4f,  "
			+ "  @Bs4d, @Bs4a, @Bs4v, @Bs5,  "
			+ "  @Bs5u, @Bs5f, @Bs5d, @Bs5a,  "
			+ "  @Bs5v, @DruoEditor, @DruoEditdat)";

			// Deletes every row of one client at once, whatever its branch, register or number,
			// again bound through @Mandant.
			_SqlDeleteFuerFilter = "DELETE FROM dbo.druo WHERE druo_mandant = @Mandant";
		}
		#endregion

		/// <summary>
		/// Rejects an element whose client or register number is zero or less by throwing an
		/// ArgumentException that carries no message. druo_key_fili and drnummer are not checked,
		/// so a value of 0 in either of them passes.
		/// </summary>
		protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Druo element)
		{
			// Example: druo_mandant 1 with druo_kasse 0 throws; druo_mandant 1 with druo_kasse 2
			// passes; druo_mandant 0 throws whatever the register is.
			if (element.druo_mandant <= 0 || element.druo_kasse <= 0)
				throw new System.ArgumentException();
		}

		#region private Funktionen

		#region IDruoMapper Members

		/// <summary>
		/// Builds a Druo from the current record by reading each column by name through
		/// _ErmittleWert, using the type the property expects. These are byte for client and
		/// register, int for branch and number, decimal for sizes and counts, bool for flags,
		/// string for texts, and short plus DateTime for the editor columns. The type arguments
		/// here must be changed together with the column types.
		/// </summary>
		public override GlobaleDefinitionen.Druo ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// The bk and bs columns come in parallel groups. Each group has a graphic name, its
			// position and a gv value, then five numbered blocks that each hold a text, three
			// flags with the suffixes u, f and d, and two decimals with the suffixes a and v. The
			// same layout repeats in both statements and in the parameter list.
			GlobaleDefinitionen.Druo element = new GlobaleDefinitionen.Druo
			{
				druo_mandant = _ErmittleWert<byte>(datensatz, "druo_mandant"),
				druo_key_fili = _ErmittleWert<int>(datensatz, "druo_key_fili"),
				druo_kasse = _ErmittleWert<byte>(datensatz, "druo_kasse"),
				drnummer = _ErmittleWert<int>(datensatz, "drnummer"),
				drname = _ErmittleWert<string>(datensatz, "drname"),
				druckspalten = _ErmittleWert<decimal>(datensatz, "druckspalten"),
				schneiden = _ErmittleWert<bool>(datensatz, "schneiden"),
				schnittlänge = _ErmittleWert<decimal>(datensatz, "schnittlänge"),
				vorschub = _ErmittleWert<decimal>(datensatz, "vorschub"),
				drucker = _ErmittleWert<string>(datensatz, "drucker"),
				berichtname = _ErmittleWert<string>(datensatz, "berichtname"),
				euro = _ErmittleWert<bool>(datensatz, "euro"),
				red_vk = _ErmittleWert<bool>(datensatz, "red_vk"),
				barcode = _ErmittleWert<bool>(datensatz, "barcode"),
				mwstdruck = _ErmittleWert<bool>(datensatz, "mwstdruck"),
				rabatt_text = _ErmittleWert<string>(datensatz, "rabatt_text"),
				liefname = _ErmittleWert<bool>(datensatz, "liefname"),
				liefmodbez = _ErmittleWert<bool>(datensatz, "liefmodbez"),
				warengruppenbez = _ErmittleWert<bool>(datensatz, "warengruppenbez"),
				artikelbez = _ErmittleWert<bool>(datensatz, "artikelbez"),
				beraterdruck = _ErmittleWert<bool>(datensatz, "beraterdruck"),
				unterschrift = _ErmittleWert<bool>(datensatz, "unterschrift"),
				druck = _ErmittleWert<bool>(datensatz, "druck"),
				kopie = _ErmittleWert<decimal>(datensatz, "kopie"),
				zwsumme = _ErmittleWert<bool>(datensatz, "zwsumme"),
				gessumme = _ErmittleWert<bool>(datensatz, "gessumme"),
				sumtext = _ErmittleWert<string>(datensatz, "sumtext"),
				bkgrafik = _ErmittleWert<string>(datensatz, "bkgrafik"),
				bkgrafikpos = _ErmittleWert<decimal>(datensatz, "bkgrafikpos"),
				bkgv = _ErmittleWert<decimal>(datensatz, "bkgv"),
				bk1 = _ErmittleWert<string>(datensatz, "bk1"),
				bk1u = _ErmittleWert<bool>(datensatz, "bk1u"),
				bk1f = _ErmittleWert<bool>(datensatz, "bk1f"),
				bk1d = _ErmittleWert<bool>(datensatz, "bk1d"),
				bk1a = _ErmittleWert<decimal>(datensatz, "bk1a"),
				bk1v = _ErmittleWert<decimal>(datensatz, "bk1v"),
				bk2 = _ErmittleWert<string>(datensatz, "bk2"),
				bk2u = _ErmittleWert<bool>(datensatz, "bk2u"),
				bk2f = _ErmittleWert<bool>(datensatz, "bk2f"),
				bk2d = _ErmittleWert<bool>(datensatz, "bk2d"),
				bk2a = _ErmittleWert<decimal>(datensatz, "bk2a"),
				bk2v = _ErmittleWert<decimal>(datensatz, "bk2v"),
				bk3 = _ErmittleWert<string>(datensatz, "bk3"),
				bk3u = _ErmittleWert<bool>(datensatz, "bk3u"),
				bk3f = _ErmittleWert<bool>(datensatz, "bk3f"),
				bk3d = _ErmittleWert<bool>(datensatz, "bk3d"),
				bk3a = _ErmittleWert<decimal>(datensatz, "bk3a"),
				bk3v = _ErmittleWert<decimal>(datensatz, "bk3v"),
				bk4 = _ErmittleWert<string>(datensatz, "bk4"),
				bk4u = _ErmittleWert<bool>(datensatz, "bk4u"),
				bk4f = _ErmittleWert<bool>(datensatz, "bk4f"),
				bk4d = _ErmittleWert<bool>(datensatz, "bk4d"),
				bk4a = _ErmittleWert<decimal>(datensatz, "bk4a"),
				bk4v = _ErmittleWert<decimal>(datensatz, "bk4v"),
				bk5 = _ErmittleWert<string>(datensatz, "bk5"),
				bk5u = _ErmittleWert<bool>(datensatz, "bk5u"),
				bk5f = _ErmittleWert<bool>(datensatz, "bk5f"),
				bk5d = _ErmittleWert<bool>(datensatz, "bk5d"),
				bk5a = _ErmittleWert<decimal>(datensatz, "bk5a"),
				bk5v = _ErmittleWert<decimal>(datensatz, "bk5v"),
				bsgrafik = _ErmittleWert<string>(datensatz, "bsgrafik"),
				bsgrafikpos = _ErmittleWert<decimal>(datensatz, "bsgrafikpos"),
				bsgv = _ErmittleWert<decimal>(datensatz, "bsgv"),
				bs1 = _ErmittleWert<string>(datensatz, "bs1"),
				bs1u = _ErmittleWert<bool>(datensatz, "bs1u"),
				bs1f = _ErmittleWert<bool>(datensatz, "bs1f"),
				bs1d = _ErmittleWert<bool>(datensatz, "bs1d"),
				bs1a = _ErmittleWert<decimal>(datensatz, "bs1a"),
				bs1v = _ErmittleWert<decimal>(datensatz, "bs1v"),
				bs2 = _ErmittleWert<string>(datensatz, "bs2"),
				bs2u = _ErmittleWert<bool>(datensatz, "bs2u"),
				bs2f = _ErmittleWert<bool>(datensatz, "bs2f"),
				bs2d = _ErmittleWert<bool>(datensatz, "bs2d"),
				bs2a = _ErmittleWert<decimal>(datensatz, "bs2a"),
				bs2v = _ErmittleWert<decimal>(datensatz, "bs2v"),
				bs3 = _ErmittleWert<string>(datensatz, "bs3"),
				bs3u = _ErmittleWert<bool>(datensatz, "bs3u"),
				bs3f = _ErmittleWert<bool>(datensatz, "bs3f"),
				bs3d = _ErmittleWert<bool>(datensatz, "bs3d"),
				bs3a = _ErmittleWert<decimal>(datensatz, "bs3a"),
				bs3v = _ErmittleWert<decimal>(datensatz, "bs3v"),
				bs4 = _ErmittleWert<string>(datensatz, "bs4"),
				bs4u = _ErmittleWert<bool>(datensatz, "bs4u"),
				bs4f = _ErmittleWert<bool>(datensatz, "bs4f"),
				bs4d = _ErmittleWert<bool>(datensatz, "bs4d"),
				bs4a = _ErmittleWert<decimal>(datensatz, "bs4a"),
				bs4v = _ErmittleWert<decimal>(datensatz, "bs4v"),
				bs5 = _ErmittleWert<string>(datensatz, "bs5"),
				bs5u = _ErmittleWert<bool>(datensatz, "bs5u"),
				bs5f = _ErmittleWert<bool>(datensatz, "bs5f"),
				bs5d = _ErmittleWert<bool>(datensatz, "bs5d"),
				bs5a = _ErmittleWert<decimal>(datensatz, "bs5a"),
				bs5v = _ErmittleWert<decimal>(datensatz, "bs5v"),
				druo_editor = _ErmittleWert<short>(datensatz, "druo_editor"),
				druo_editdat = _ErmittleWert<System.DateTime>(datensatz, "druo_editdat"),
				Status = ElementStatus.Unveraendert,
			};

			// The element leaves here with Status Unveraendert, set as the last initializer entry
			// after all column values, so a freshly read row counts as unchanged.
			return element;
		}
		#endregion

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Druo element)
		{
			// Values go straight from the element to Abfragen.ErzeugeParameter with no conversion
			// or check in this method; the key check happens in _PruefeSchluesselFelder.
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@DruoMandant", element.druo_mandant),
				Abfragen.ErzeugeParameter("@DruoKeyFili", element.druo_key_fili),
				Abfragen.ErzeugeParameter("@DruoKasse", element.druo_kasse),
				Abfragen.ErzeugeParameter("@Drnummer", element.drnummer),
				Abfragen.ErzeugeParameter("@Drname", element.drname),
				Abfragen.ErzeugeParameter("@Druckspalten", element.druckspalten),
				Abfragen.ErzeugeParameter("@Schneiden", element.schneiden),
				Abfragen.ErzeugeParameter("@Schnittlänge", element.schnittlänge),
				Abfragen.ErzeugeParameter("@Vorschub", element.vorschub),
				Abfragen.ErzeugeParameter("@Drucker", element.drucker),
				Abfragen.ErzeugeParameter("@Berichtname", element.berichtname),
				Abfragen.ErzeugeParameter("@Euro", element.euro),
				Abfragen.ErzeugeParameter("@RedVk", element.red_vk),
				Abfragen.ErzeugeParameter("@Barcode", element.barcode),
				Abfragen.ErzeugeParameter("@Mwstdruck", element.mwstdruck),
				Abfragen.ErzeugeParameter("@RabattText", element.rabatt_text),
				Abfragen.ErzeugeParameter("@Liefname", element.liefname),
				Abfragen.ErzeugeParameter("@Liefmodbez", element.liefmodbez),
				Abfragen.ErzeugeParameter("@Warengruppenbez", element.warengruppenbez),
				Abfragen.ErzeugeParameter("@Artikelbez", element.artikelbez),
				Abfragen.ErzeugeParameter("@Beraterdruck", element.beraterdruck),
				Abfragen.ErzeugeParameter("@Unterschrift", element.unterschrift),
				Abfragen.ErzeugeParameter("@Druck", element.druck),
				Abfragen.ErzeugeParameter("@Kopie", element.kopie),
				Abfragen.ErzeugeParameter("@Zwsumme", element.zwsumme),
				Abfragen.ErzeugeParameter("@Gessumme", element.gessumme),
				Abfragen.ErzeugeParameter("@Sumtext", element.sumtext),
				Abfragen.ErzeugeParameter("@Bkgrafik", element.bkgrafik),
				Abfragen.ErzeugeParameter("@Bkgrafikpos", element.bkgrafikpos),
				Abfragen.ErzeugeParameter("@Bkgv", element.bkgv),
				Abfragen.ErzeugeParameter("@Bk1", element.bk1),
				Abfragen.ErzeugeParameter("@Bk1u", element.bk1u),
				Abfragen.ErzeugeParameter("@Bk1f", element.bk1f),
				Abfragen.ErzeugeParameter("@Bk1d", element.bk1d),
				Abfragen.ErzeugeParameter("@Bk1a", element.bk1a),
				Abfragen.ErzeugeParameter("@Bk1v", element.bk1v),
				Abfragen.ErzeugeParameter("@Bk2", element.bk2),
				Abfragen.ErzeugeParameter("@Bk2u", element.bk2u),
				Abfragen.ErzeugeParameter("@Bk2f", element.bk2f),
				Abfragen.ErzeugeParameter("@Bk2d", element.bk2d),
				Abfragen.ErzeugeParameter("@Bk2a", element.bk2a),
				Abfragen.ErzeugeParameter("@Bk2v", element.bk2v),
				Abfragen.ErzeugeParameter("@Bk3", element.bk3),
				Abfragen.ErzeugeParameter("@Bk3u", element.bk3u),
				Abfragen.ErzeugeParameter("@Bk3f", element.bk3f),
				Abfragen.ErzeugeParameter("@Bk3d", element.bk3d),
				Abfragen.ErzeugeParameter("@Bk3a", element.bk3a),
				Abfragen.ErzeugeParameter("@Bk3v", element.bk3v),
				Abfragen.ErzeugeParameter("@Bk4", element.bk4),
				Abfragen.ErzeugeParameter("@Bk4u", element.bk4u),
				Abfragen.ErzeugeParameter("@Bk4f", element.bk4f),
				Abfragen.ErzeugeParameter("@Bk4d", element.bk4d),
				Abfragen.ErzeugeParameter("@Bk4a", element.bk4a),
				Abfragen.ErzeugeParameter("@Bk4v", element.bk4v),
				Abfragen.ErzeugeParameter("@Bk5", element.bk5),
				Abfragen.ErzeugeParameter("@Bk5u", element.bk5u),
				Abfragen.ErzeugeParameter("@Bk5f", element.bk5f),
				Abfragen.ErzeugeParameter("@Bk5d", element.bk5d),
				Abfragen.ErzeugeParameter("@Bk5a", element.bk5a),
				Abfragen.ErzeugeParameter("@Bk5v", element.bk5v),
				Abfragen.ErzeugeParameter("@Bsgrafik", element.bsgrafik),
				Abfragen.ErzeugeParameter("@Bsgrafikpos", element.bsgrafikpos),
				Abfragen.ErzeugeParameter("@Bsgv", element.bsgv),
				Abfragen.ErzeugeParameter("@Bs1", element.bs1),
				Abfragen.ErzeugeParameter("@Bs1u", element.bs1u),
				Abfragen.ErzeugeParameter("@Bs1f", element.bs1f),
				Abfragen.ErzeugeParameter("@Bs1d", element.bs1d),
				Abfragen.ErzeugeParameter("@Bs1a", element.bs1a),
				Abfragen.ErzeugeParameter("@Bs1v", element.bs1v),
				Abfragen.ErzeugeParameter("@Bs2", element.bs2),
				Abfragen.ErzeugeParameter("@Bs2u", element.bs2u),
				Abfragen.ErzeugeParameter("@Bs2f", element.bs2f),
				Abfragen.ErzeugeParameter("@Bs2d", element.bs2d),
				Abfragen.ErzeugeParameter("@Bs2a", element.bs2a),
				Abfragen.ErzeugeParameter("@Bs2v", element.bs2v),
				Abfragen.ErzeugeParameter("@Bs3", element.bs3),
				Abfragen.ErzeugeParameter("@Bs3u", element.bs3u),
				Abfragen.ErzeugeParameter("@Bs3f", element.bs3f),
				Abfragen.ErzeugeParameter("@Bs3d", element.bs3d),
				Abfragen.ErzeugeParameter("@Bs3a", element.bs3a),
				Abfragen.ErzeugeParameter("@Bs3v", element.bs3v),
				Abfragen.ErzeugeParameter("@Bs4", element.bs4),
				Abfragen.ErzeugeParameter("@Bs4u", element.bs4u),
				Abfragen.ErzeugeParameter("@Bs4f", element.bs4f),
				Abfragen.ErzeugeParameter("@Bs4d", element.bs4d),
				Abfragen.ErzeugeParameter("@Bs4a", element.bs4a),
				Abfragen.ErzeugeParameter("@Bs4v", element.bs4v),
				Abfragen.ErzeugeParameter("@Bs5", element.bs5),
				Abfragen.ErzeugeParameter("@Bs5u", element.bs5u),
				Abfragen.ErzeugeParameter("@Bs5f", element.bs5f),
				Abfragen.ErzeugeParameter("@Bs5d", element.bs5d),
				Abfragen.ErzeugeParameter("@Bs5a", element.bs5a),
				Abfragen.ErzeugeParameter("@Bs5v", element.bs5v),
				Abfragen.ErzeugeParameter("@DruoEditor", element.druo_editor),
				Abfragen.ErzeugeParameter("@DruoEditdat", element.druo_editdat)
			};
		}

		/// <summary>
		/// Supplies only the four key parameters, which is all _SqlDelete binds, so the other
		/// values of the element play no part in a delete.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Druo element)
		{
			// The names match those in the save list, so the same key on an element addresses the
			// same row in select, update and delete.
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@DruoMandant", element.druo_mandant),
				Abfragen.ErzeugeParameter("@DruoKeyFili", element.druo_key_fili),
				Abfragen.ErzeugeParameter("@DruoKasse", element.druo_kasse),
				Abfragen.ErzeugeParameter("@Drnummer", element.drnummer)
			};
		}

		/// <summary>
		/// Runs the DruoPruefung rules over the element and stores their result in
		/// AktuelleFehlermeldungen, replacing whatever an earlier call left there.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Druo element)
		{
			// A new DruoPruefung is created on each call, so no validator instance is shared
			// between calls.
			AktuelleFehlermeldungen = new GlobaleDefinitionen.DruoPruefung().Pruefe(element);
		} 
		#endregion
	}
}
