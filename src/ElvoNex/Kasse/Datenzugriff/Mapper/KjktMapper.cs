/*
 * Translates between rows of table dbo.kjkt and Kjkt objects by supplying SQL text and matching
 * parameter arrays to the generic base PruefsummenMapperBasis, which runs them. Every single-row
 * statement matches on five columns: kjkt_mandant, kjkt_key_fili, kjkt_kasse, kjkt_key_kast and
 * kjkt_lfdnr. Each key parameter list supplies these same five. Besides the full insert and
 * update, two narrow updates write only the checksum columns (kjkt_pruefsumme, kjkt_vergleich and
 * kjkt_abweichung) or kjkt_abweichung alone. Rows read back are marked unchanged, and checking an
 * element's content is handed to KjktPruefung.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class KjktMapper : PruefsummenMapperBasis<Kjkt>, IKjktMapper, IDatenMapper<Kjkt>
	{
		/// <summary>
		/// UPDATE text that sets only kjkt_abweichung for one row; it is filled in
		/// _DefiniereZusaetzlicheSqlStatements and handed out by _ErstelleStatementFuerAbweichung,
		/// and holds null until that fill has run.
		/// </summary>
		private string _SqlUpdateAbweichung;
		/// <summary>
		/// UPDATE text for the three checksum columns of one row, filled in
		/// _DefiniereZusaetzlicheSqlStatements and returned by _ErstelleStatementFuerPruefsummen.
		/// </summary>
		private string _SqlUpdatePruefsumme;

		/// <summary>
		/// Fills the statements that lie outside the generated CRUD set: the short-list select, the
		/// full select and the two checksum updates kept in the private fields above.
		/// </summary>
		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			_SqlSelectKurzliste = "SELECT * FROM dbo.kjkt ";
			// The <<PlatzhalterWhere>> marker stands where a WHERE clause belongs, before ORDER BY
			// kjkt_lfdnr, so rows come back in running-number order whatever filter text ends up
			// there.
			_SqlSelectAlle = "\r\nSELECT * FROM dbo.kjkt \r\n <<PlatzhalterWhere>>\r\n ORDER BY kjkt_lfdnr";
			// Positional names: @P1 to @P3 are the values written, @P4 to @P8 the five key
			// columns; _ErstelleParameterListeFuerPruefsummen binds the same names to the same
			// fields, so a change here needs the same change there.
			_SqlUpdatePruefsumme = " UPDATE dbo.kjkt    SET kjkt_pruefsumme = @P1,        kjkt_vergleich = @P2,        kjkt_abweichung = @P3 WHERE kjkt_mandant = @P4   AND kjkt_key_fili = @P5   AND kjkt_kasse = @P6   AND kjkt_key_kast = @P7   AND kjkt_lfdnr = @P8";
			// Same pattern with one value: @P1 is the new flag and @P2 to @P6 are the key, matched
			// by _ErstelleParameterListeFuerAbweichung.
			_SqlUpdateAbweichung = " UPDATE dbo.kjkt    SET kjkt_abweichung = @P1 WHERE kjkt_mandant = @P2   AND kjkt_key_fili = @P3   AND kjkt_kasse = @P4   AND kjkt_key_kast = @P5   AND kjkt_lfdnr = @P6";
		}

		protected override string _ErstelleStatementFuerAbweichung()
		{
			return this._SqlUpdateAbweichung;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerAbweichung(Kjkt element)
		{
			return new IDataParameter[]
			{
				this.Abfragen.ErzeugeParameter("@P1", element.kjkt_abweichung),
				this.Abfragen.ErzeugeParameter("@P2", element.kjkt_mandant),
				this.Abfragen.ErzeugeParameter("@P3", element.kjkt_key_fili),
				this.Abfragen.ErzeugeParameter("@P4", element.kjkt_kasse),
				this.Abfragen.ErzeugeParameter("@P5", element.kjkt_key_kast),
				this.Abfragen.ErzeugeParameter("@P6", element.kjkt_lfdnr)
			};
		}

		protected override string _ErstelleStatementFuerPruefsummen()
		{
			return this._SqlUpdatePruefsumme;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerPruefsummen(Kjkt element)
		{
			return new IDataParameter[]
			{
				this.Abfragen.ErzeugeParameter("@P1", element.kjkt_pruefsumme),
				this.Abfragen.ErzeugeParameter("@P2", element.kjkt_vergleich),
				this.Abfragen.ErzeugeParameter("@P3", element.kjkt_abweichung),
				this.Abfragen.ErzeugeParameter("@P4", element.kjkt_mandant),
				this.Abfragen.ErzeugeParameter("@P5", element.kjkt_key_fili),
				this.Abfragen.ErzeugeParameter("@P6", element.kjkt_kasse),
				this.Abfragen.ErzeugeParameter("@P7", element.kjkt_key_kast),
				this.Abfragen.ErzeugeParameter("@P8", element.kjkt_lfdnr)
			};
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectEinen = "SELECT * FROM dbo.kjkt WHERE kjkt_mandant = @KjktMandant   AND kjkt_key_fili = @KjktKeyFili   AND kjkt_kasse = @KjktKasse   AND kjkt_key_kast = @KjktKeyKast   AND kjkt_lfdnr = @KjktLfdnr";
			_SqlDelete = "DELETE FROM dbo.kjkt WHERE kjkt_mandant = @KjktMandant   AND kjkt_key_fili = @KjktKeyFili   AND kjkt_kasse = @KjktKasse   AND kjkt_key_kast = @KjktKeyKast   AND kjkt_lfdnr = @KjktLfdnr";
			// Overwrites every non-key column, checksum columns included; the five key columns
			// occur only in the WHERE clause, so an element whose key values differ from the
			// stored row updates a different row or none.
			_SqlUpdate = " UPDATE dbo.kjkt    SET kjkt_bonnr = @KjktBonnr,        kjkt_kasse_id = @KjktKasseId,        kjkt_bon_typ = @KjktBonTyp,        kjkt_bon_name = @KjktBonName,        kjkt_terminal_id = @KjktTerminalId,        kjkt_bon_storno = @KjktBonStorno,        kjkt_bon_start = @KjktBonStart,        kjkt_bon_ende = @KjktBonEnde,        kjkt_pers_id = @KjktPersId,        kjkt_pers_name = @KjktPersName,        kjkt_umsatz_brutto = @KjktUmsatzBrutto,        kjkt_kunde_name = @KjktKundeName,        kjkt_kunde_key = @KjktKundeKey,        kjkt_kunde_typ = @KjktKundeTyp,        kjkt_kunde_strasse = @KjktKundeStrasse,        kjkt_kunde_plz = @KjktKundePlz,        kjkt_kunde_ort = @KjktKundeOrt,        kjkt_kunde_land = @KjktKundeLand,        kjkt_kunde_ustid = @KjktKundeUstid,        kjkt_notiz = @KjktNotiz,        kjkt_anlagedatum = @KjktAnlagedatum,        kjkt_pruefsumme = @KjktPruefsumme,        kjkt_vergleich = @KjktVergleich,        kjkt_abweichung = @KjktAbweichung WHERE kjkt_mandant = @KjktMandant   AND kjkt_key_fili = @KjktKeyFili   AND kjkt_kasse = @KjktKasse   AND kjkt_key_kast = @KjktKeyKast   AND kjkt_lfdnr = @KjktLfdnr";
			// Column list and VALUES list name all 29 columns in the same order, key columns
			// first.
			_SqlInsert = "INSERT dbo.kjkt (kjkt_mandant, kjkt_key_fili, kjkt_kasse, kjkt_key_kast,   kjkt_lfdnr, kjkt_bonnr, kjkt_kasse_id, kjkt_bon_typ,   kjkt_bon_name, kjkt_terminal_id, kjkt_bon_storno, kjkt_bon_start,   kjkt_bon_ende, kjkt_pers_id, kjkt_pers_name, kjkt_umsatz_brutto,   kjkt_kunde_name, kjkt_kunde_key, kjkt_kunde_typ, kjkt_kunde_strasse,   kjkt_kunde_plz, kjkt_kunde_ort, kjkt_kunde_land, kjkt_kunde_ustid,   kjkt_notiz, kjkt_anlagedatum, kjkt_pruefsumme, kjkt_vergleich,   kjkt_abweichung) VALUES (@KjktMandant, @KjktKeyFili, @KjktKasse, @KjktKeyKast,   @KjktLfdnr, @KjktBonnr, @KjktKasseId, @KjktBonTyp,   @KjktBonName, @KjktTerminalId, @KjktBonStorno, @KjktBonStart,   @KjktBonEnde, @KjktPersId, @KjktPersName, @KjktUmsatzBrutto,   @KjktKundeName, @KjktKundeKey, @KjktKundeTyp, @KjktKundeStrasse,   @KjktKundePlz, @KjktKundeOrt, @KjktKundeLand, @KjktKundeUstid,   @KjktNotiz, @KjktAnlagedatum, @KjktPruefsumme, @KjktVergleich,   @KjktAbweichung)";
			// Filters on kjkt_mandant alone, so it removes every row of that mandant whatever its
			// branch, register or running number.
			_SqlDeleteFuerFilter = "DELETE FROM dbo.kjkt WHERE kjkt_mandant = @Mandant";
		}

		/// <summary>
		/// Rejects an element before it is used by throwing an ArgumentException without a message.
		/// </summary>
		protected override void _PruefeSchluesselFelder(Kjkt element)
		{
			// Only kjkt_mandant and kjkt_kasse are tested, and only for being at most zero; for
			// example mandant 1, kasse 2 and kjkt_lfdnr 0 passes.
			if (element.kjkt_mandant <= 0 || element.kjkt_kasse <= 0)
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Builds a Kjkt from the current record, reading each column by name with a type argument
		/// equal to the property type: byte for mandant and kasse, int for the other key fields,
		/// nullable types for the dates, ids and amount that may be empty, and plain DateTime and
		/// bool for kjkt_anlagedatum and kjkt_abweichung.
		/// </summary>
		public override Kjkt ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			return new Kjkt
			{
				kjkt_mandant = this._ErmittleWert<byte>(datensatz, "kjkt_mandant"),
				kjkt_key_fili = this._ErmittleWert<int>(datensatz, "kjkt_key_fili"),
				kjkt_kasse = this._ErmittleWert<byte>(datensatz, "kjkt_kasse"),
				kjkt_key_kast = this._ErmittleWert<int>(datensatz, "kjkt_key_kast"),
				kjkt_lfdnr = this._ErmittleWert<int>(datensatz, "kjkt_lfdnr"),
				kjkt_bonnr = this._ErmittleWert<string>(datensatz, "kjkt_bonnr"),
				kjkt_kasse_id = this._ErmittleWert<string>(datensatz, "kjkt_kasse_id"),
				kjkt_bon_typ = this._ErmittleWert<string>(datensatz, "kjkt_bon_typ"),
				kjkt_bon_name = this._ErmittleWert<string>(datensatz, "kjkt_bon_name"),
				kjkt_terminal_id = this._ErmittleWert<string>(datensatz, "kjkt_terminal_id"),
				kjkt_bon_storno = this._ErmittleWert<string>(datensatz, "kjkt_bon_storno"),
				kjkt_bon_start = this._ErmittleWert<DateTime?>(datensatz, "kjkt_bon_start"),
				kjkt_bon_ende = this._ErmittleWert<DateTime?>(datensatz, "kjkt_bon_ende"),
				kjkt_pers_id = this._ErmittleWert<int?>(datensatz, "kjkt_pers_id"),
				kjkt_pers_name = this._ErmittleWert<string>(datensatz, "kjkt_pers_name"),
				kjkt_umsatz_brutto = this._ErmittleWert<decimal?>(datensatz, "kjkt_umsatz_brutto"),
				kjkt_kunde_name = this._ErmittleWert<string>(datensatz, "kjkt_kunde_name"),
				kjkt_kunde_key = this._ErmittleWert<int?>(datensatz, "kjkt_kunde_key"),
				kjkt_kunde_typ = this._ErmittleWert<string>(datensatz, "kjkt_kunde_typ"),
				kjkt_kunde_strasse = this._ErmittleWert<string>(datensatz, "kjkt_kunde_strasse"),
				kjkt_kunde_plz = this._ErmittleWert<string>(datensatz, "kjkt_kunde_plz"),
				kjkt_kunde_ort = this._ErmittleWert<string>(datensatz, "kjkt_kunde_ort"),
				kjkt_kunde_land = this._ErmittleWert<string>(datensatz, "kjkt_kunde_land"),
				kjkt_kunde_ustid = this._ErmittleWert<string>(datensatz, "kjkt_kunde_ustid"),
				kjkt_notiz = this._ErmittleWert<string>(datensatz, "kjkt_notiz"),
				kjkt_anlagedatum = this._ErmittleWert<DateTime>(datensatz, "kjkt_anlagedatum"),
				kjkt_pruefsumme = this._ErmittleWert<string>(datensatz, "kjkt_pruefsumme"),
				kjkt_vergleich = this._ErmittleWert<string>(datensatz, "kjkt_vergleich"),
				kjkt_abweichung = this._ErmittleWert<bool>(datensatz, "kjkt_abweichung"),
				Status = ElementStatus.Unveraendert
			};
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kjkt element)
		{
			return new IDataParameter[]
			{
				this.Abfragen.ErzeugeParameter("@KjktMandant", element.kjkt_mandant),
				this.Abfragen.ErzeugeParameter("@KjktKeyFili", element.kjkt_key_fili),
				this.Abfragen.ErzeugeParameter("@KjktKasse", element.kjkt_kasse),
				this.Abfragen.ErzeugeParameter("@KjktKeyKast", element.kjkt_key_kast),
				this.Abfragen.ErzeugeParameter("@KjktLfdnr", element.kjkt_lfdnr),
				this.Abfragen.ErzeugeParameter("@KjktBonnr", element.kjkt_bonnr),
				this.Abfragen.ErzeugeParameter("@KjktKasseId", element.kjkt_kasse_id),
				this.Abfragen.ErzeugeParameter("@KjktBonTyp", element.kjkt_bon_typ),
				this.Abfragen.ErzeugeParameter("@KjktBonName", element.kjkt_bon_name),
				this.Abfragen.ErzeugeParameter("@KjktTerminalId", element.kjkt_terminal_id),
				this.Abfragen.ErzeugeParameter("@KjktBonStorno", element.kjkt_bon_storno),
				this.Abfragen.ErzeugeParameter("@KjktBonStart", element.kjkt_bon_start),
				this.Abfragen.ErzeugeParameter("@KjktBonEnde", element.kjkt_bon_ende),
				this.Abfragen.ErzeugeParameter("@KjktPersId", element.kjkt_pers_id),
				this.Abfragen.ErzeugeParameter("@KjktPersName", element.kjkt_pers_name),
				this.Abfragen.ErzeugeParameter("@KjktUmsatzBrutto", element.kjkt_umsatz_brutto),
				this.Abfragen.ErzeugeParameter("@KjktKundeName", element.kjkt_kunde_name),
				this.Abfragen.ErzeugeParameter("@KjktKundeKey", element.kjkt_kunde_key),
				this.Abfragen.ErzeugeParameter("@KjktKundeTyp", element.kjkt_kunde_typ),
				this.Abfragen.ErzeugeParameter("@KjktKundeStrasse", element.kjkt_kunde_strasse),
				this.Abfragen.ErzeugeParameter("@KjktKundePlz", element.kjkt_kunde_plz),
				this.Abfragen.ErzeugeParameter("@KjktKundeOrt", element.kjkt_kunde_ort),
				this.Abfragen.ErzeugeParameter("@KjktKundeLand", element.kjkt_kunde_land),
				this.Abfragen.ErzeugeParameter("@KjktKundeUstid", element.kjkt_kunde_ustid),
				this.Abfragen.ErzeugeParameter("@KjktNotiz", element.kjkt_notiz),
				this.Abfragen.ErzeugeParameter("@KjktAnlagedatum", element.kjkt_anlagedatum),
				this.Abfragen.ErzeugeParameter("@KjktPruefsumme", element.kjkt_pruefsumme),
				this.Abfragen.ErzeugeParameter("@KjktVergleich", element.kjkt_vergleich),
				this.Abfragen.ErzeugeParameter("@KjktAbweichung", element.kjkt_abweichung)
			};
		}

		/// <summary>
		/// Supplies only the five key values that _SqlDelete filters on.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kjkt element)
		{
			return new IDataParameter[]
			{
				this.Abfragen.ErzeugeParameter("@KjktMandant", element.kjkt_mandant),
				this.Abfragen.ErzeugeParameter("@KjktKeyFili", element.kjkt_key_fili),
				this.Abfragen.ErzeugeParameter("@KjktKasse", element.kjkt_kasse),
				this.Abfragen.ErzeugeParameter("@KjktKeyKast", element.kjkt_key_kast),
				this.Abfragen.ErzeugeParameter("@KjktLfdnr", element.kjkt_lfdnr)
			};
		}

		/// <summary>
		/// Replaces base.AktuelleFehlermeldungen with the result of a fresh KjktPruefung check of
		/// this element, so messages from an earlier element do not remain.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Kjkt element)
		{
			base.AktuelleFehlermeldungen = new KjktPruefung().Pruefe(element);
		}
	}
}
