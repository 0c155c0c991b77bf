using System;
using System.Data;

using ElvoNex.Schnittstellen;
using DatenAbbildung    = GlobaleDefinitionen.Kalw;
using DatenAbbildungPruefung = GlobaleDefinitionen.KalwPruefung;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Die Klasse KalwMapper behandelt die Daten von und nach Kalw.
	/// </summary>
	public class KalwMapper : DatenMapper<DatenAbbildung>, IKalwMapper
	{
		/// <summary>
		/// Diese Methode definiert die zusätzlichen Sql-Statements fuer den aktuellen Mapper.
		/// </summary>
		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			// The short list returns only kalw_mandant for rows of the @Mandant filter.
			_SqlSelectKurzliste = "SELECT kalw_mandant FROM dbo.kalw WHERE kalw_mandant = @Mandant";
		}		
		
		/// <summary>
		/// Diese Methode definiert die von der Datenbankklasse generierten Sql-Statements fuer den aktuellen Mapper.
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle = "SELECT * FROM dbo.kalw WHERE kalw_mandant = @Mandant";			
			// The key has seven columns, including the currency kalw_waer, so a row is found only
			// when all seven match.
			_SqlSelectEinen = "SELECT * FROM dbo.kalw WHERE kalw_mandant = @KalwMandant   AND kalw_key_fili = @KalwKeyFili   AND kalw_kasse = @KalwKasse   AND kalw_key_kast = @KalwKeyKast   AND kalw_zahlungsart = @KalwZahlungsart   AND kalw_lfdnr = @KalwLfdnr   AND kalw_waer = @KalwWaer";			
			_SqlDelete = "DELETE FROM dbo.kalw WHERE kalw_mandant = @KalwMandant   AND kalw_key_fili = @KalwKeyFili   AND kalw_kasse = @KalwKasse   AND kalw_key_kast = @KalwKeyKast   AND kalw_zahlungsart = @KalwZahlungsart   AND kalw_lfdnr = @KalwLfdnr   AND kalw_waer = @KalwWaer";			
			// The SET list writes kalw_anr through kalw_anlagedatum but no key column. Changing
			// kalw_waer or kalw_lfdnr on a loaded object therefore makes the update miss the
			// stored row.
			_SqlUpdate = " UPDATE dbo.kalw    SET kalw_anr = @KalwAnr,        kalw_bezeichnung = @KalwBezeichnung,        kalw_menge = @KalwMenge,        kalw_betrag = @KalwBetrag,        kalw_fremdwaer = @KalwFremdwaer,        kalw_betrag_fremdwaer = @KalwBetragFremdwaer,        kalw_anlagedatum = @KalwAnlagedatum WHERE kalw_mandant = @KalwMandant   AND kalw_key_fili = @KalwKeyFili   AND kalw_kasse = @KalwKasse   AND kalw_key_kast = @KalwKeyKast   AND kalw_zahlungsart = @KalwZahlungsart   AND kalw_lfdnr = @KalwLfdnr   AND kalw_waer = @KalwWaer";			
			// Unlike the update, the insert writes all key columns, including kalw_waer.
			_SqlInsert = "INSERT dbo.kalw (kalw_mandant, kalw_key_fili, kalw_kasse, kalw_key_kast,   kalw_zahlungsart, kalw_lfdnr, kalw_anr, kalw_bezeichnung,   kalw_menge, kalw_waer, kalw_betrag, kalw_fremdwaer,   kalw_betrag_fremdwaer, kalw_anlagedatum) VALUES (@KalwMandant, @KalwKeyFili, @KalwKasse, @KalwKeyKast,   @KalwZahlungsart, @KalwLfdnr, @KalwAnr, @KalwBezeichnung,   @KalwMenge, @KalwWaer, @KalwBetrag, @KalwFremdwaer,   @KalwBetragFremdwaer, @KalwAnlagedatum)";			
			// Removes every row of the @Mandant filter, independent of the element parameters.
			_SqlDeleteFuerFilter = "DELETE FROM dbo.kalw WHERE kalw_mandant = @Mandant";
		}
		
		/// <summary>
		/// Diese Methode prueft, ob der Primaerschluessel gefuellt ist.
		/// </summary>
		/// <param name="element">Das zu prüfende Objekt.</param>
		protected override void _PruefeSchluesselFelder(DatenAbbildung element)
		{
			// Only mandant, kasse, zahlungsart and waer are tested. The three byte fields fail
			// only at 0, and a currency that is null, empty or only spaces, e.g. "  ", fails as
			// well.
			if (element.kalw_mandant <= 0 || element.kalw_kasse <= 0 || element.kalw_zahlungsart <= 0 || string.IsNullOrWhiteSpace(element.kalw_waer))
			{
				// The exception carries neither a message nor a parameter name.
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Diese Methode ermittelt die Daten des aktuellen Datensatzes.
		/// </summary>
		/// <param name="datensatz">Datensatz mit den Informationen aus der Datenbank.</param>
		/// <returns>Neues Datenobjekt.</returns>
		public override DatenAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// New objects are marked Unveraendert because they mirror the row just read.
			return new DatenAbbildung
			{
				kalw_mandant = _ErmittleWert<byte>(datensatz, "kalw_mandant"),
				kalw_key_fili = _ErmittleWert<int>(datensatz, "kalw_key_fili"),
				kalw_kasse = _ErmittleWert<byte>(datensatz, "kalw_kasse"),
				kalw_key_kast = _ErmittleWert<int>(datensatz, "kalw_key_kast"),
				kalw_zahlungsart = _ErmittleWert<byte>(datensatz, "kalw_zahlungsart"),
				kalw_lfdnr = _ErmittleWert<int>(datensatz, "kalw_lfdnr"),
				kalw_anr = _ErmittleWert<string>(datensatz, "kalw_anr"),
				kalw_bezeichnung = _ErmittleWert<string>(datensatz, "kalw_bezeichnung"),
				kalw_menge = _ErmittleWert<int?>(datensatz, "kalw_menge"),
				kalw_waer = _ErmittleWert<string>(datensatz, "kalw_waer"),
				kalw_betrag = _ErmittleWert<decimal?>(datensatz, "kalw_betrag"),
				kalw_fremdwaer = _ErmittleWert<string>(datensatz, "kalw_fremdwaer"),
				kalw_betrag_fremdwaer = _ErmittleWert<decimal?>(datensatz, "kalw_betrag_fremdwaer"),
				kalw_anlagedatum = _ErmittleWert<DateTime>(datensatz, "kalw_anlagedatum"),
				Status = GlobaleDefinitionen.ElementStatus.Unveraendert,
			};
		}
		
		/// <summary>
		/// Diese Methode erstellt für den eigenen Datenbankzugriff eine Liste von Parametern für eine Anfrage.
		/// </summary>
		/// <param name="element">Kalw mit den Informationen für die Datenbank.</param>
		/// <returns>Liste der erstellten Parameter.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(DatenAbbildung element)
		{
			// The names must match the placeholders of insert and update, because this one array
			// feeds both statements.
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@KalwMandant", element.kalw_mandant),
				Abfragen.ErzeugeParameter("@KalwKeyFili", element.kalw_key_fili),
				Abfragen.ErzeugeParameter("@KalwKasse", element.kalw_kasse),
				Abfragen.ErzeugeParameter("@KalwKeyKast", element.kalw_key_kast),
				Abfragen.ErzeugeParameter("@KalwZahlungsart", element.kalw_zahlungsart),
				Abfragen.ErzeugeParameter("@KalwLfdnr", element.kalw_lfdnr),
				Abfragen.ErzeugeParameter("@KalwAnr", element.kalw_anr),
				Abfragen.ErzeugeParameter("@KalwBezeichnung", element.kalw_bezeichnung),
				Abfragen.ErzeugeParameter("@KalwMenge", element.kalw_menge),
				Abfragen.ErzeugeParameter("@KalwWaer", element.kalw_waer),
				Abfragen.ErzeugeParameter("@KalwBetrag", element.kalw_betrag),
				Abfragen.ErzeugeParameter("@KalwFremdwaer", element.kalw_fremdwaer),
				Abfragen.ErzeugeParameter("@KalwBetragFremdwaer", element.kalw_betrag_fremdwaer),
				Abfragen.ErzeugeParameter("@KalwAnlagedatum", element.kalw_anlagedatum),
			};
		}
		
		/// <summary>
		/// Diese Methode erstellt für den eigenen Datenbankzugriff eine Liste von Parametern für eine Loeschaktion.
		/// </summary>
		/// <param name="element">Das zu loeschende Objekt.</param>
		/// <returns>Liste der erstellten Parameter.</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(DatenAbbildung element)
		{
			// Holds exactly the seven key parameters used by the WHERE clause of _SqlDelete.
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@KalwMandant", element.kalw_mandant),
				Abfragen.ErzeugeParameter("@KalwKeyFili", element.kalw_key_fili),
				Abfragen.ErzeugeParameter("@KalwKasse", element.kalw_kasse),
				Abfragen.ErzeugeParameter("@KalwKeyKast", element.kalw_key_kast),
				Abfragen.ErzeugeParameter("@KalwZahlungsart", element.kalw_zahlungsart),
				Abfragen.ErzeugeParameter("@KalwLfdnr", element.kalw_lfdnr),
				Abfragen.ErzeugeParameter("@KalwWaer", element.kalw_waer),
			};
		}

		/// <summary>
		/// Diese Abstrakte Methode muss in der abgeleiteten Klasse die Fehlermeldungen füllen, welche erst in der aktuellen Ebene bekannt sind. Also bei Pruefungen aus der Datenbank.
		/// </summary>
		/// <param name="element">Das zu prüfende Objekt.</param>
		protected override void _SetzeAktuelleFehlermeldungenFuer(DatenAbbildung element)
		{
			// Each call replaces AktuelleFehlermeldungen with the result of a new KalwPruefung.
			AktuelleFehlermeldungen = new DatenAbbildungPruefung().Pruefe(element);
		}
	}
}
