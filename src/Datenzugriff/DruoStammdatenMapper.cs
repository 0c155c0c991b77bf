using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

using ElvoNex;

using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper-Klasse zur Beschaffung von Druckoptionen-Stammdaten.
    /// </summary>
    public class DruoStammdatenMapper : DatenMapper<DruoStammdaten>, IDruoStammdatenMapper
    {
        /// <summary>
        /// These three fields hold the keys of the current call only. ErmittleStammdaten overwrites
        /// them each time, and both the statement parameters and the empty fallback object read
        /// them, so they must be set before either is built.
        /// </summary>
        private byte _Mandant;
        private Int32 _KeyFili;
        private byte _Kasse;

        /// <summary>
        /// Definiert die Standard-SQL-Statements für die INSERT-, UPDATE-, DELETE und Standard-SELECT-
        /// Anweisungen.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The column names in this list must match the names read in ErzeugeDatenObjektAus;
            // renaming a column on one side only breaks the mapping. The three placeholders are
            // supplied by _ErstelleStatementParameter.
            _SqlSelectAlle = @"
SELECT Mandant, KeyFili, Kasse, Unternehmen, Standort, Strasse, Ort, UstId
  FROM dbo.FRD_Ermittle_Stammdaten_Fuer_Druckoptionen (@Mandant, @KeyFili, @Kasse)";
        }

        /// <summary>
        /// Lädt die Stammdaten für Druckoptionen aus der Datenbank.
        /// </summary>
        /// <param name="serverParameter">Standard-Parameterobjekt,
        /// enthält die für den Datenzugriff notwendigen Standard-Werte.</param>
        /// <param name="keyFili">Schlüssel der Filiale.</param>
        /// <param name="kasse">Nummer der Kasse.</param>
        /// <returns>Eine Definition der Druckoptionen-Stammdaten.</returns>
        public DruoStammdaten ErmittleStammdaten(ServerParameter serverParameter, Int32 keyFili, byte kasse)
        {
            // This runs outside the try block, so a null serverParameter raises
            // ArgumentNullException to the caller instead of being logged and swallowed. It also
            // ensures serverParameter is not null when the catch block reads UserId.
            _UebernehmeParameter(serverParameter, keyFili, kasse);

            try
            {
                return _ErmittleStammdaten(serverParameter);
            }
            catch (Exception fehler)
            {
                // Any failure while querying or mapping is logged under "IPOS" and not rethrown.
                // The caller then gets the same key-only object as when no row exists, so it
                // cannot tell the two cases apart from the return value.
                LogSchreiber.SchreibeException(fehler, serverParameter.UserId, "IPOS");
            }

            return _ErstelleLeereStammdaten();
        }

        /// <summary>
        /// Lädt die Stammdaten für Druckoptionen aus der Datenbank.
        /// </summary>
        /// <param name="serverParameter">Standard-Parameterobjekt,
        /// enthält die für den Datenzugriff notwendigen Standard-Werte.</param>
        /// <returns>Eine Definition der Druckoptionen-Stammdaten.</returns>
        private DruoStammdaten _ErmittleStammdaten(ServerParameter serverParameter)
        {
            // A fresh error object is set for each call so messages from an earlier call do not
            // carry over.
            AktuelleFehlermeldungen = new FehlerObjekt();

            ObservableCollection<DruoStammdaten> listeStammdaten = _FuehreSqlStatementAus(serverParameter,
                                                                                           _ErstelleStatementParameter(),
                                                                                           _SqlSelectAlle);

            // Only the first row is used, even if the function returns several. With no rows the
            // result is the key-only object.
            if (listeStammdaten.HatElemente())
            {
                return listeStammdaten.First();
            }

            return _ErstelleLeereStammdaten();
        }

        /// <summary>
        /// Gibt eine leere Datenobjekt-Instanz zurück.
        /// </summary>
        /// <returns>Ein Datenobjekt für Druckoptionen-Stammdaten.</returns>
        private DruoStammdaten _ErstelleLeereStammdaten()
        {
            // Only the three key fields are filled. The text fields Unternehmen, Standort,
            // Strasse, Ort and UstId keep their type defaults, so the caller can still see which
            // Mandant, Filiale and Kasse were asked for.
            return new DruoStammdaten() { Mandant = _Mandant, KeyFili = _KeyFili, Kasse = _Kasse };
        }

        /// <summary>
        /// Erzeugt die notwendigen Eingabeparameter für den Statementaufruf und gibt diese zurück.
        /// </summary>
        /// <returns>Eine Liste der Parameter für Aufruf des SQL-Statements.</returns>
        private IDataParameter[] _ErstelleStatementParameter()
        {
            // The parameter names must match the placeholders in _SqlSelectAlle. Mandant comes
            // from the server parameter, not from a method argument.
            return new IDataParameter[3]
            {
                Abfragen.ErzeugeParameter("@Mandant", _Mandant),
                Abfragen.ErzeugeParameter("@KeyFili", _KeyFili),
                Abfragen.ErzeugeParameter("@Kasse",   _Kasse)
            };
        }

        /// <summary>
        /// Erstellt ein Datenobjekt aus den Werten der Datensatzparameter.
        /// </summary>
        /// <param name="datensatz">Objekt, welche die Datensätze repräsentiert.</param>
        /// <returns>Ein Datenobjekt für Druckoptionen-Stammdaten.</returns>
        public override DruoStammdaten ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Each name read here must appear in the SELECT list of _SqlSelectAlle.
            DruoStammdaten element = new DruoStammdaten
                {
                    Mandant = _ErmittleWert<byte>(datensatz, "Mandant"),
                    KeyFili = _ErmittleWert<Int32>(datensatz, "KeyFili"),
                    Kasse   = _ErmittleWert<byte>(datensatz, "Kasse"),

                    Unternehmen = _ErmittleWert<string>(datensatz, "Unternehmen"),
                    Standort    = _ErmittleWert<string>(datensatz, "Standort"),
                    Strasse     = _ErmittleWert<string>(datensatz, "Strasse"),
                    Ort         = _ErmittleWert<string>(datensatz, "Ort"),
                    UstId       = _ErmittleWert<string>(datensatz, "UstId")
                };

            return element;
        }

        /// <summary>
        /// Übernimmt die Parameter, welche bei den Aufrufen mitgegeben wurden.
        /// </summary>
        /// <param name="serverParameter">Standard-Parameterobjekt,
        /// enthält die für den Datenzugriff notwendigen Standard-Werte.</param>
        /// <param name="keyFili">Schlüssel der Filiale.</param>
        /// <param name="kasse">Nummer der Kasse.</param>
        private void _UebernehmeParameter(ServerParameter serverParameter, Int32 keyFili, byte kasse)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }

            // Mandant is always taken from the server parameter; only Filiale and Kasse come from
            // the caller.
            _Mandant = serverParameter.Mandant;
            _KeyFili = keyFili;
            _Kasse   = kasse;
        }

        /// <summary>
        /// Erstellt die Parameter-Liste zum Speichern.
        /// </summary>
        /// <param name="element">Die Stammdaten, welches die Speicherung betrifft.</param>
        /// <returns>Eine Liste der Parameter zum Speichern.</returns>
        /// <exception cref="NotImplementedException">Bitte überschreiben in abgeleiteten Klassen.</exception>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(DruoStammdaten element)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Überprüft das Vorhandensein/Setzen von Schlüsselfeldern.
        /// </summary>
        /// <param name="element">Die Stammdaten, welches überprüft werden soll.</param>
        /// <exception cref="NotImplementedException">Bitte überschreiben in abgeleiteten Klassen.</exception>
        protected override void _PruefeSchluesselFelder(DruoStammdaten element)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Erstellt die Parameter-Liste zum Löschen.
        /// </summary>
        /// <param name="element">Die Stammdaten, welches die Speicherung betrifft.</param>
        /// <returns>Eine Liste der Parameter zum Löschen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(DruoStammdaten element)
        {
            throw new NotImplementedException();
        }
    }
}
