/*
 * Generic base for table mappers. Subclasses fill the protected SQL fields during construction,
 * first with the generated statements and then with their own, and supply ErzeugeDatenObjektAus to
 * turn a record into an element. Reads add filter conditions and an @Mandant parameter, run the
 * statement through the query executor, and build an ObservableCollection row by row. Speichere
 * picks INSERT, UPDATE or DELETE from the element's status, runs the preparation and checks that
 * write into AktuelleFehlermeldungen, and executes only while that object holds no errors.
 * HoleAlle, HoleAlleFuerFilter and Speichere each start with _Initialisiere, which replaces the
 * error object, so one call's errors do not carry into the next.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff.Abfragen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Basis der Mapper einer Tabelle: liest ueber SQL-Anweisungen und Filterkriterien, schreibt nach dem Status der Elemente.
	/// Lesefehler werden geworfen, Schreibfehler in <see cref="AktuelleFehlermeldungen"/> gesammelt.
	/// </summary>
	public abstract class DatenMapper<T> : IDatenMapper<T> where T : class, IAbbildung
	{
		/// <summary>
		/// Statement texts set by the two definition methods. _SqlSelectAlle drives HoleAlle and
		/// HoleAlleFuerFilter. The insert, update and delete texts drive Speichere, which records
		/// an error when the chosen text is blank.
		/// </summary>
		protected string _SqlSelectAlle;
		protected string _SqlSelectEinen;
		protected string _SqlSelectKurzliste;
		protected string _SqlInsert;
		protected string _SqlUpdate;
		protected string _SqlDelete;
		protected string _SqlDeleteFuerFilter;

		/// <summary>
		/// Overwritten by _PruefeServerParameter and _BereiteElementVor, so it holds the parameter
		/// of the latest call only.
		/// </summary>
		protected ServerParameter _ServerParameter;
		/// <summary>
		/// Built with a callback that returns the current Abfragen, so it follows a later executor
		/// swap. It also gets _Initialisiere, so starting a list run resets this mapper's errors
		/// too.
		/// </summary>
		protected IDatenMapperListenVerarbeitung<T> _ListenVerarbeitung;

		private IAbfragenAusfuehrer _Abfragen;

		/// <summary>
		/// Passes null to the other constructor, so the executor is created without an explicit
		/// database access.
		/// </summary>
		protected DatenMapper()
			: this(null)
		{
		}

		/// <summary>
		/// The executor and the list processing exist before the definition methods run. Those
		/// overrides are virtual calls from the base constructor, so they run before any subclass
		/// constructor body and must not rely on state set there.
		/// </summary>
		protected DatenMapper(IDbZugriff dbZugriff)
		{
			_Abfragen = new AbfragenAusfuehrer(dbZugriff);
			_ListenVerarbeitung = new DatenMapperListenVerarbeitung<T>(() => Abfragen, _Initialisiere);
			AktuelleFehlermeldungen = new FehlerObjekt();
			_DefiniereGenerierteSqlStatements();
			_DefiniereZusaetzlicheSqlStatements();
		}

		#region Eigenschaften

		/// <summary>
		/// The setter maps null to a fresh AbfragenAusfuehrer, so the property is not null after
		/// any assignment.
		/// </summary>
		public IAbfragenAusfuehrer Abfragen
		{
			get { return _Abfragen; }
			set { _Abfragen = value ?? new AbfragenAusfuehrer(); }
		}

		public FehlerObjekt AktuelleFehlermeldungen { get; protected set; }

		#endregion

		#region abstrakte und virtuelle Methoden

		/// <summary>
		/// Builds one element from the current row. ErzeugeUndAktualisiereDatenObjektAus calls it
		/// once per row, before _AktualisiereDatenobjektAus.
		/// </summary>
		public abstract T ErzeugeDatenObjektAus(IDataRecord datensatz);

		/// <summary>Die vom SQL-Generator erzeugten Anweisungen.</summary>
		protected abstract void _DefiniereGenerierteSqlStatements();

		/// <summary>Eigene Anweisungen; sie werden nach den generierten definiert und ersetzen diese.</summary>
		protected virtual void _DefiniereZusaetzlicheSqlStatements()
		{
		}

		/// <summary>Wirft eine Ausnahme, wenn die Schluesselfelder fuer UPDATE/DELETE nicht gefuellt sind.</summary>
		protected virtual void _PruefeSchluesselFelder(T element)
		{
		}

		/// <summary>
		/// Speichere calls this for INSERT and UPDATE. The default throws, and Speichere catches
		/// that and records it as an error entry.
		/// </summary>
		protected virtual IDataParameter[] _ErstelleParameterListeFuerSpeicherung(T element)
		{
			throw new NotSupportedException($"{GetType().Name}: keine Parameter fuer das Speichern definiert.");
		}

		/// <summary>
		/// Used only for the Geloescht path of Speichere. The default throw likewise ends up as an
		/// error entry.
		/// </summary>
		protected virtual IDataParameter[] _ErstelleParameterListeFuerLoeschung(T element)
		{
			throw new NotSupportedException($"{GetType().Name}: keine Parameter fuer das Loeschen definiert.");
		}

		/// <summary>Prueft das Element und setzt <see cref="AktuelleFehlermeldungen"/>.</summary>
		protected virtual void _SetzeAktuelleFehlermeldungenFuer(T element)
		{
			// The base only ensures that an error object exists, and overrides add their messages.
			// If an override replaces the object, _FuehrePruefungenDurch merges the earlier errors
			// back in.
			if (AktuelleFehlermeldungen == null)
				AktuelleFehlermeldungen = new FehlerObjekt();
		}

		/// <summary>
		/// Hook that runs after ErzeugeDatenObjektAus for the same row. The default returns the
		/// element unchanged.
		/// </summary>
		protected virtual T _AktualisiereDatenobjektAus(IDataRecord datensatz, T element)
		{
			return element;
		}

		/// <summary>
		/// Reads to the end of the reader and appends in row order. Callers dispose the reader.
		/// </summary>
		protected virtual void _LiesDatenInListeAus(IDataReader reader, IList<T> ergebnisliste)
		{
			while (reader.Read())
				ergebnisliste.Add(ErzeugeUndAktualisiereDatenObjektAus(reader));
		}

		/// <summary>
		/// Throws instead of recording an error. The read methods let this propagate, while
		/// Speichere calls it inside its try and turns it into an error entry.
		/// </summary>
		protected virtual void _PruefeServerParameter(ServerParameter serverParameter)
		{
			if (serverParameter == null)
				throw new ArgumentNullException(nameof(serverParameter));
			_ServerParameter = serverParameter;
		}

		#endregion

		#region oeffentliche Methoden

		/// <summary>
		/// Replaces only the executor; the error object and the SQL texts stay as they are.
		/// </summary>
		public virtual void InitialisiereMapper(IDbZugriff dbZugriff)
		{
			Abfragen = new AbfragenAusfuehrer(dbZugriff);
		}

		/// <summary>
		/// Read errors, including a null ServerParameter or a missing statement, propagate as
		/// exceptions.
		/// </summary>
		public virtual ObservableCollection<T> HoleAlle(ServerParameter serverParameter)
		{
			_PruefeServerParameter(serverParameter);
			_Initialisiere();
			return _HoleAlleFuerFilter(serverParameter, null, _SqlSelectAlle);
		}

		public virtual ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
		{
			_PruefeServerParameter(serverParameter);
			_Initialisiere();
			return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectAlle);
		}

		/// <summary>
		/// Schreibt das Element nach seinem Status: Neu -> INSERT, Geaendert/GeaendertProgramm -> UPDATE,
		/// Geloescht -> DELETE, sonst nichts. Danach ist der Status Unveraendert.
		/// </summary>
		public virtual FehlerObjekt Speichere(ServerParameter serverParameter, T element)
		{
			// The reset happens even for a null element, so the object returned then is empty.
			_Initialisiere();
			if (element == null)
				return AktuelleFehlermeldungen;
			try
			{
				_PruefeServerParameter(serverParameter);
				string sql;
				bool loeschen = false;
				// Example: Geaendert selects _SqlUpdate with the save parameters. Geloescht
				// selects _SqlDelete with the delete parameters and skips the content checks.
				// Unveraendert returns the empty error object without touching the database.
				switch (element.Status)
				{
					case ElementStatus.Neu:
						sql = _SqlInsert;
						break;
					case ElementStatus.Geaendert:
					case ElementStatus.GeaendertProgramm:
						sql = _SqlUpdate;
						break;
					case ElementStatus.Geloescht:
						sql = _SqlDelete;
						loeschen = true;
						break;
					default:
						return AktuelleFehlermeldungen;
				}

				// Runs on all three write paths, but checks key fields only for update and delete.
				_BereiteElementVor(serverParameter, element);
				if (AktuelleFehlermeldungen.HatFehler())
					return AktuelleFehlermeldungen;
				if (!loeschen)
				{
					_FuehrePruefungenDurch(element);
					if (AktuelleFehlermeldungen.HatFehler())
						return AktuelleFehlermeldungen;
				}
				// Checked after validation, so a missing statement is reported only for an element
				// that passed its checks.
				if (string.IsNullOrWhiteSpace(sql))
				{
					_FuegeFehlerHinzu($"{GetType().Name}: keine SQL-Anweisung fuer den Status {element.Status} definiert.");
					return AktuelleFehlermeldungen;
				}

				// Turned into a list so that _ErgaenzeMandant can append @Mandant.
				var parameter = (loeschen ? _ErstelleParameterListeFuerLoeschung(element) : _ErstelleParameterListeFuerSpeicherung(element)).ToList();
				var text = _PasseStatementAn(sql);
				_ErgaenzeMandant(text, parameter, serverParameter);
				Abfragen.FuehreStatementAus(serverParameter, text, parameter.ToArray());
				// Reached only if the executor did not throw. On an exception the element keeps
				// its status and can be saved again.
				element.Status = ElementStatus.Unveraendert;
			}
			catch (Exception e)
			{
				// Any exception in the try, including one from the parameter builders, becomes an
				// error entry instead of propagating.
				_FuegeFehlerHinzu(e.Message);
			}
			return AktuelleFehlermeldungen;
		}

		#endregion

		#region Hilfsmethoden

		protected T ErzeugeUndAktualisiereDatenObjektAus(IDataRecord datensatz)
		{
			return _AktualisiereDatenobjektAus(datensatz, ErzeugeDatenObjektAus(datensatz));
		}

		/// <summary>Setzt die Fehlermeldungen zurueck; die SQL-Anweisungen bleiben.</summary>
		protected void _Initialisiere()
		{
			// Creates a new object instead of clearing the old one, so a caller still holding the
			// previous result keeps its messages.
			AktuelleFehlermeldungen = new FehlerObjekt();
			if (_Abfragen == null)
				_Abfragen = new AbfragenAusfuehrer();
		}

		/// <summary>
		/// Liest mit sql und der Bedingung der Filterkriterien (&lt;&lt;PlatzhalterWhere&gt;&gt; oder angehaengt); @Mandant kommt aus dem ServerParameter.
		/// </summary>
		protected ObservableCollection<T> _HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, string sql)
		{
			// Unlike Speichere, this throws, so callers of the read methods must catch it.
			if (string.IsNullOrWhiteSpace(sql))
				throw new InvalidOperationException($"{GetType().Name}: keine SQL-Anweisung zum Lesen definiert.");
			var parameter = new List<IDataParameter>();
			// The list and the executor's parameter factory are passed so that filter values end
			// up as parameters in this list.
			var text = FilterSqlErsteller.ErgaenzeFilter(sql, filterkriterien, Abfragen.ErzeugeParameter, parameter);
			// Runs after the filter, so a @Mandant the filter already added is not added twice.
			_ErgaenzeMandant(text, parameter, serverParameter);

			var ergebnis = new ObservableCollection<T>();
			// The using disposes the reader even when mapping a row throws.
			using (var reader = Abfragen.ErstelleReader(serverParameter, text, parameter.ToArray()))
			{
				_LiesDatenInListeAus(reader, ergebnis);
			}
			return ergebnis;
		}

		protected ObservableCollection<T> _FuehreSqlStatementAus(ServerParameter serverParameter, string sql)
		{
			return _FuehreSqlStatementAus(serverParameter, new IDataParameter[0], sql);
		}

		/// <summary>Fuehrt eine beliebige Anweisung aus und liest ihre Zeilen; die Fehlermeldungen gelten danach nur fuer diese Anweisung.</summary>
		protected ObservableCollection<T> _FuehreSqlStatementAus(ServerParameter serverParameter, IDataParameter[] parameter, string sql)
		{
			// Reset here directly rather than through _Initialisiere, so a null executor is not
			// replaced.
			AktuelleFehlermeldungen = new FehlerObjekt();
			var ergebnis = new ObservableCollection<T>();
			try
			{
				var text = _PasseStatementAn(sql);
				var liste = (parameter ?? new IDataParameter[0]).ToList();
				_ErgaenzeMandant(text, liste, serverParameter);
				// Data-changing keywords are executed without reading rows; anything else is read
				// as rows. Example: a DELETE statement returns an empty collection.
				switch (SqlTextHelfer.ErstesSchluesselwort(text))
				{
					case "UPDATE":
					case "INSERT":
					case "DELETE":
					case "MERGE":
						Abfragen.FuehreStatementAus(serverParameter, text, liste.ToArray());
						break;
					default:
						using (var reader = Abfragen.ErstelleReader(serverParameter, text, liste.ToArray()))
						{
							_LiesDatenInListeAus(reader, ergebnis);
						}
						break;
				}
			}
			catch (Exception e)
			{
				_FuegeFehlerHinzu(e.Message);
				// A fresh empty collection, so any rows read before the failure are discarded.
				return new ObservableCollection<T>();
			}
			return ergebnis;
		}

		/// <summary>Bereitet eine handgeschriebene Anweisung vor: nicht gefuellte Platzhalter werden entfernt.</summary>
		protected string _PasseStatementAn(string sql)
		{
			return SqlTextHelfer.EntfernePlatzhalter(sql);
		}

		protected TWert _ErmittleWert<TWert>(IDataRecord datensatz, string spalte)
		{
			return DatensatzLeser.ErmittleWert<TWert>(datensatz, spalte);
		}

		/// <summary>Prueft ServerParameter und (fuer UPDATE/DELETE) die Schluesselfelder; Fehler kommen in die Fehlermeldungen.</summary>
		protected void _BereiteElementVor(ServerParameter serverParameter, T element)
		{
			// Guards against a subclass having set the error object to null.
			if (AktuelleFehlermeldungen == null)
				AktuelleFehlermeldungen = new FehlerObjekt();
			if (serverParameter == null)
			{
				_FuegeFehlerHinzu("Der ServerParameter fehlt.");
				return;
			}
			if (element == null)
			{
				_FuegeFehlerHinzu($"Kein {typeof(T).Name} zum Speichern angegeben.");
				return;
			}
			_ServerParameter = serverParameter;
			// Only update and delete states go on to the key check; Neu returns here.
			if (element.Status != ElementStatus.Geaendert && element.Status != ElementStatus.GeaendertProgramm && element.Status != ElementStatus.Geloescht)
				return;
			try
			{
				// An exception from the override is how a missing key is signalled. It becomes one
				// error entry whose text includes the exception message.
				_PruefeSchluesselFelder(element);
			}
			catch (Exception e)
			{
				_FuegeFehlerHinzu($"{typeof(T).Name}: Schluesselfelder nicht gefuellt. {e.Message}");
			}
		}

		/// <summary>Prueft das Element (XxxPruefung); bisherige Fehlermeldungen bleiben erhalten.</summary>
		protected void _FuehrePruefungenDurch(T element)
		{
			// Kept because the override may replace AktuelleFehlermeldungen with a new object.
			var bisher = AktuelleFehlermeldungen;
			_SetzeAktuelleFehlermeldungenFuer(element);
			if (AktuelleFehlermeldungen == null)
				AktuelleFehlermeldungen = new FehlerObjekt();
			// No merge is needed when there was no earlier object, when the override kept the same
			// object, or when the earlier object had no errors.
			if (bisher == null || ReferenceEquals(bisher, AktuelleFehlermeldungen) || !bisher.HatFehler())
				return;
			// Example: one key error from before and two check errors from the override give three
			// entries, with the earlier one first.
			var zusammen = new FehlerObjekt();
			zusammen.AddRange(bisher);
			zusammen.AddRange(AktuelleFehlermeldungen);
			AktuelleFehlermeldungen = zusammen;
		}

		protected void _ErweitereAktuelleFehlermeldungenUm(FehlerObjekt fehler)
		{
			if (AktuelleFehlermeldungen == null)
				AktuelleFehlermeldungen = new FehlerObjekt();
			AktuelleFehlermeldungen.AddRange(fehler);
		}

		/// <summary>
		/// The message serves as both technical and display text and is tagged with the concrete
		/// mapper type.
		/// </summary>
		private void _FuegeFehlerHinzu(string meldung)
		{
			if (AktuelleFehlermeldungen == null)
				AktuelleFehlermeldungen = new FehlerObjekt();
			AktuelleFehlermeldungen.Add(new Fehler { Fehlermeldung = meldung, Anzeigetext = meldung, ImplementationsTyp = GetType().Name });
		}

		/// <summary>Bindet @Mandant an den Mandanten des ServerParameters, wenn die Anweisung ihn nennt und noch kein Parameter so heisst.</summary>
		private void _ErgaenzeMandant(string sql, IList<IDataParameter> parameter, ServerParameter serverParameter)
		{
			const string name = "@Mandant";
			// A @Mandant already in the list, matched case-insensitively, takes precedence.
			if (parameter.Any(p => p != null && string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase)))
				return;
			if (!SqlTextHelfer.EnthaeltParameter(sql, name))
				return;
			// Without a ServerParameter the value bound is the byte 0.
			parameter.Add(Abfragen.ErzeugeParameter(name, serverParameter == null ? (byte)0 : serverParameter.Mandant));
		}

		#endregion
	}
}
