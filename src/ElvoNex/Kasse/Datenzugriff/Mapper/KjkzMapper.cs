/*
 * Maps rows of dbo.kjkz to Kjkz objects and back by giving the generic base PruefsummenMapperBasis
 * SQL text and parameter arrays to run. Statements that address one row match six columns:
 * kjkz_mandant, kjkz_key_fili, kjkz_kasse, kjkz_key_kast, kjkz_lfdnr and kjkz_zahlart_id. Two
 * narrow updates write the checksum columns. HoleBelegdaten runs an extra query through the base
 * filter method that totals amounts per payment type and currency. Content checks are handed to
 * KjkzPruefung.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class KjkzMapper : PruefsummenMapperBasis<Kjkz>, IKjkzMapper, IDatenMapper<Kjkz>
	{
		/// <summary>
		/// Aggregate select used by HoleBelegdaten, set in _DefiniereZusaetzlicheSqlStatements.
		/// </summary>
		private string _SqlErmittleBelege;
		private string _SqlUpdateAbweichung;
		private string _SqlUpdatePruefsumme;

		/// <summary>
		/// Passes the filter list and the aggregate statement to the base _HoleAlleFuerFilter and
		/// returns its collection; the totals are computed by the SQL, not in C#.
		/// </summary>
		public ObservableCollection<Kjkz> HoleBelegdaten(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
		{
			return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlErmittleBelege);
		}

		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			_SqlSelectKurzliste = "SELECT * FROM dbo.kjkz ";
			_SqlSelectAlle = "\r\nSELECT * FROM dbo.kjkz \r\n <<PlatzhalterWhere>>\r\n ORDER BY kjkz_lfdnr";
			// Like the single-flag update but with a six-part key, so @P9 carries kjkz_zahlart_id;
			// _ErstelleParameterListeFuerPruefsummen binds all nine names.
			_SqlUpdatePruefsumme = " UPDATE dbo.kjkz    SET kjkz_pruefsumme = @P1,        kjkz_vergleich = @P2,        kjkz_abweichung = @P3 WHERE kjkz_mandant = @P4   AND kjkz_key_fili = @P5   AND kjkz_kasse = @P6   AND kjkz_key_kast = @P7   AND kjkz_lfdnr = @P8   AND kjkz_zahlart_id = @P9";
			_SqlUpdateAbweichung = " UPDATE dbo.kjkz    SET kjkz_abweichung = @P1 WHERE kjkz_mandant = @P2   AND kjkz_key_fili = @P3   AND kjkz_kasse = @P4   AND kjkz_key_kast = @P5   AND kjkz_lfdnr = @P6   AND kjkz_zahlart_id = @P7";
			// Sums kjkz_waehr_betrag per pair of kjkz_zahlart_typ and kjkz_waehr for the mandant.
			// The CASE gives EUR 1 and any other currency 2; it is repeated in GROUP BY because it
			// is selected, and ORDER BY 4 sorts on that fourth column, so within a type EUR comes
			// first and the rest follow by code. Example: type BAR with EUR 10, EUR 5 and CHF 3
			// yields BAR/EUR 15, then BAR/CHF 3. The marker follows the mandant condition, so text
			// put there must extend that WHERE clause.
			_SqlErmittleBelege = "\r\nSELECT SUM(kjkz_waehr_betrag) AS kjkz_waehr_betrag, \r\n       kjkz_zahlart_typ,\r\n\t   kjkz_waehr AS kjkz_waehr ,\r\n\t   CASE WHEN kjkz_waehr = 'EUR' THEN 1 ELSE 2 END AS Sort\r\n  FROM dbo.kjkz \r\n WHERE kjkz_mandant = @Mandant\r\n   <<PlatzhalterWhere>>\r\nGROUP BY kjkz_zahlart_typ, kjkz_waehr,  CASE WHEN kjkz_waehr = 'EUR' THEN 1 ELSE 2 END \r\nORDER BY kjkz_zahlart_typ, 4, kjkz_waehr";
		}

		/// <summary>
		/// Builds a Kjkz from the current record, reading byte for mandant, kasse and
		/// kjkz_zahlart_id and nullable decimals for both amounts.
		/// </summary>
		public override Kjkz ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Kjkz kjkz = new Kjkz();
			kjkz.kjkz_mandant = this._ErmittleWert<byte>(datensatz, "kjkz_mandant");
			kjkz.kjkz_key_fili = this._ErmittleWert<int>(datensatz, "kjkz_key_fili");
			kjkz.kjkz_kasse = this._ErmittleWert<byte>(datensatz, "kjkz_kasse");
			kjkz.kjkz_key_kast = this._ErmittleWert<int>(datensatz, "kjkz_key_kast");
			kjkz.kjkz_lfdnr = this._ErmittleWert<int>(datensatz, "kjkz_lfdnr");
			// kjkz_zahlart_id is the sixth key part that every single-row statement of this mapper
			// matches on.
			kjkz.kjkz_zahlart_id = this._ErmittleWert<byte>(datensatz, "kjkz_zahlart_id");
			kjkz.kjkz_zahlart_typ = this._ErmittleWert<string>(datensatz, "kjkz_zahlart_typ");
			kjkz.kjkz_bonnr = this._ErmittleWert<string>(datensatz, "kjkz_bonnr");
			kjkz.kjkz_kasse_id = this._ErmittleWert<string>(datensatz, "kjkz_kasse_id");
			kjkz.kjkz_zahlart_name = this._ErmittleWert<string>(datensatz, "kjkz_zahlart_name");
			kjkz.kjkz_waehr = this._ErmittleWert<string>(datensatz, "kjkz_waehr");
			kjkz.kjkz_betrag = this._ErmittleWert<decimal?>(datensatz, "kjkz_betrag");
			kjkz.kjkz_waehr_betrag = this._ErmittleWert<decimal?>(datensatz, "kjkz_waehr_betrag");
			kjkz.kjkz_anlagedatum = this._ErmittleWert<DateTime>(datensatz, "kjkz_anlagedatum");
			kjkz.kjkz_pruefsumme = this._ErmittleWert<string>(datensatz, "kjkz_pruefsumme");
			kjkz.kjkz_vergleich = this._ErmittleWert<string>(datensatz, "kjkz_vergleich");
			kjkz.kjkz_abweichung = this._ErmittleWert<bool>(datensatz, "kjkz_abweichung");
			// Each object read is marked ElementStatus.Neu, while KjktMapper marks its loaded
			// objects Unveraendert at the same step, so code reading the status cannot assume one
			// value for loaded objects across these mappers.
			kjkz.Status = ElementStatus.Neu;
			return kjkz;
		}

		protected override string _ErstelleStatementFuerAbweichung()
		{
			return _SqlUpdateAbweichung;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerAbweichung(Kjkz element)
		{
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@P1", element.kjkz_abweichung),
				Abfragen.ErzeugeParameter("@P2", element.kjkz_mandant),
				Abfragen.ErzeugeParameter("@P3", element.kjkz_key_fili),
				Abfragen.ErzeugeParameter("@P4", element.kjkz_kasse),
				Abfragen.ErzeugeParameter("@P5", element.kjkz_key_kast),
				Abfragen.ErzeugeParameter("@P6", element.kjkz_lfdnr),
				Abfragen.ErzeugeParameter("@P7", element.kjkz_zahlart_id)
			};
		}

		protected override string _ErstelleStatementFuerPruefsummen()
		{
			return _SqlUpdatePruefsumme;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerPruefsummen(Kjkz element)
		{
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@P1", element.kjkz_pruefsumme),
				Abfragen.ErzeugeParameter("@P2", element.kjkz_vergleich),
				Abfragen.ErzeugeParameter("@P3", element.kjkz_abweichung),
				Abfragen.ErzeugeParameter("@P4", element.kjkz_mandant),
				Abfragen.ErzeugeParameter("@P5", element.kjkz_key_fili),
				Abfragen.ErzeugeParameter("@P6", element.kjkz_kasse),
				Abfragen.ErzeugeParameter("@P7", element.kjkz_key_kast),
				Abfragen.ErzeugeParameter("@P8", element.kjkz_lfdnr),
				Abfragen.ErzeugeParameter("@P9", element.kjkz_zahlart_id)
			};
		}

		/// <summary>
		/// Fills the generated CRUD statements keyed on six columns. It also assigns
		/// _SqlSelectAlle, a plain mandant filter with neither marker nor ordering, which
		/// _DefiniereZusaetzlicheSqlStatements sets as well; which text stays depends on the order
		/// in which the base calls the two methods.
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle = "SELECT * FROM dbo.kjkz WHERE kjkz_mandant = @Mandant";
			_SqlSelectEinen = "SELECT * FROM dbo.kjkz WHERE kjkz_mandant = @KjkzMandant   AND kjkz_key_fili = @KjkzKeyFili   AND kjkz_kasse = @KjkzKasse   AND kjkz_key_kast = @KjkzKeyKast   AND kjkz_lfdnr = @KjkzLfdnr   AND kjkz_zahlart_id = @KjkzZahlartId";
			_SqlDelete = "DELETE FROM dbo.kjkz WHERE kjkz_mandant = @KjkzMandant   AND kjkz_key_fili = @KjkzKeyFili   AND kjkz_kasse = @KjkzKasse   AND kjkz_key_kast = @KjkzKeyKast   AND kjkz_lfdnr = @KjkzLfdnr   AND kjkz_zahlart_id = @KjkzZahlartId";
			// The six key columns appear only in WHERE and are never changed; the other eleven
			// columns are overwritten.
			_SqlUpdate = " UPDATE dbo.kjkz    SET kjkz_zahlart_typ = @KjkzZahlartTyp,        kjkz_bonnr = @KjkzBonnr,        kjkz_kasse_id = @KjkzKasseId,        kjkz_zahlart_name = @KjkzZahlartName,        kjkz_waehr = @KjkzWaehr,        kjkz_betrag = @KjkzBetrag,        kjkz_waehr_betrag = @KjkzWaehrBetrag,        kjkz_anlagedatum = @KjkzAnlagedatum,        kjkz_pruefsumme = @KjkzPruefsumme,        kjkz_vergleich = @KjkzVergleich,        kjkz_abweichung = @KjkzAbweichung WHERE kjkz_mandant = @KjkzMandant   AND kjkz_key_fili = @KjkzKeyFili   AND kjkz_kasse = @KjkzKasse   AND kjkz_key_kast = @KjkzKeyKast   AND kjkz_lfdnr = @KjkzLfdnr   AND kjkz_zahlart_id = @KjkzZahlartId";
			// Names all 17 columns and values in matching order, key columns first.
			_SqlInsert = "INSERT dbo.kjkz (kjkz_mandant, kjkz_key_fili, kjkz_kasse, kjkz_key_kast,   kjkz_lfdnr, kjkz_zahlart_id, kjkz_zahlart_typ, kjkz_bonnr,   kjkz_kasse_id, kjkz_zahlart_name, kjkz_waehr, kjkz_betrag,   kjkz_waehr_betrag, kjkz_anlagedatum, kjkz_pruefsumme, kjkz_vergleich,   kjkz_abweichung) VALUES (@KjkzMandant, @KjkzKeyFili, @KjkzKasse, @KjkzKeyKast,   @KjkzLfdnr, @KjkzZahlartId, @KjkzZahlartTyp, @KjkzBonnr,   @KjkzKasseId, @KjkzZahlartName, @KjkzWaehr, @KjkzBetrag,   @KjkzWaehrBetrag, @KjkzAnlagedatum, @KjkzPruefsumme, @KjkzVergleich,   @KjkzAbweichung)";
			// Filters on kjkz_mandant alone, removing every row of that mandant.
			_SqlDeleteFuerFilter = "DELETE FROM dbo.kjkz WHERE kjkz_mandant = @Mandant";
		}

		/// <summary>
		/// Throws an ArgumentException when kjkz_mandant or kjkz_kasse is at most zero;
		/// kjkz_zahlart_id and the other key parts are not tested, so zahlart_id 0 passes.
		/// </summary>
		protected override void _PruefeSchluesselFelder(Kjkz element)
		{
			if (element.kjkz_mandant <= 0 || element.kjkz_kasse <= 0)
			{
				throw new ArgumentException();
			}
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kjkz element)
		{
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@KjkzMandant", element.kjkz_mandant),
				Abfragen.ErzeugeParameter("@KjkzKeyFili", element.kjkz_key_fili),
				Abfragen.ErzeugeParameter("@KjkzKasse", element.kjkz_kasse),
				Abfragen.ErzeugeParameter("@KjkzKeyKast", element.kjkz_key_kast),
				Abfragen.ErzeugeParameter("@KjkzLfdnr", element.kjkz_lfdnr),
				Abfragen.ErzeugeParameter("@KjkzZahlartId", element.kjkz_zahlart_id),
				Abfragen.ErzeugeParameter("@KjkzZahlartTyp", element.kjkz_zahlart_typ),
				Abfragen.ErzeugeParameter("@KjkzBonnr", element.kjkz_bonnr),
				Abfragen.ErzeugeParameter("@KjkzKasseId", element.kjkz_kasse_id),
				Abfragen.ErzeugeParameter("@KjkzZahlartName", element.kjkz_zahlart_name),
				Abfragen.ErzeugeParameter("@KjkzWaehr", element.kjkz_waehr),
				Abfragen.ErzeugeParameter("@KjkzBetrag", element.kjkz_betrag),
				Abfragen.ErzeugeParameter("@KjkzWaehrBetrag", element.kjkz_waehr_betrag),
				Abfragen.ErzeugeParameter("@KjkzAnlagedatum", element.kjkz_anlagedatum),
				Abfragen.ErzeugeParameter("@KjkzPruefsumme", element.kjkz_pruefsumme),
				Abfragen.ErzeugeParameter("@KjkzVergleich", element.kjkz_vergleich),
				Abfragen.ErzeugeParameter("@KjkzAbweichung", element.kjkz_abweichung)
			};
		}

		/// <summary>
		/// Supplies the six key values that _SqlDelete filters on.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kjkz element)
		{
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@KjkzMandant", element.kjkz_mandant),
				Abfragen.ErzeugeParameter("@KjkzKeyFili", element.kjkz_key_fili),
				Abfragen.ErzeugeParameter("@KjkzKasse", element.kjkz_kasse),
				Abfragen.ErzeugeParameter("@KjkzKeyKast", element.kjkz_key_kast),
				Abfragen.ErzeugeParameter("@KjkzLfdnr", element.kjkz_lfdnr),
				Abfragen.ErzeugeParameter("@KjkzZahlartId", element.kjkz_zahlart_id)
			};
		}

		/// <summary>
		/// Replaces the base message list with a fresh KjkzPruefung result for this element.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Kjkz element)
		{
			base.AktuelleFehlermeldungen = new KjkzPruefung().Pruefe(element);
		}
	}
}
