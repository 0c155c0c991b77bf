using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Sammelt die Parameter einer Anweisung und fuehrt sie stapelweise in je einer Transaktion aus: sobald maxUpdateStat
	/// Anweisungen oder maxParameter Parameter erreicht sind, und bei <see cref="FuehreAusstehendeAenderungenDurch"/>.
	/// Ein Stapel wird bis zu maxVersuche Mal versucht; Fehler werden gesammelt, nicht geworfen.
	/// </summary>
	public class DatenMapperListenVerarbeitung<T> : IDatenMapperListenVerarbeitung<T>
	{
		private readonly Func<IAbfragenAusfuehrer> _Abfragen;
		private readonly Action _BeimInitialisieren;
		private readonly List<KeyValuePair<string, IDataParameter[]>> _Stapel = new List<KeyValuePair<string, IDataParameter[]>>();
		private ServerParameter _ServerParameter;
		private string _SqlStatement;
		private int _MaxUpdateStat = 1;
		private int _MaxParameter = int.MaxValue;
		private int _MaxVersuche = 1;
		private int _AnzahlParameter;

		/// <param name="abfragen">Liefert den jeweils aktuellen Ausfuehrer (der eines Mappers kann wechseln).</param>
		/// <param name="beimInitialisieren">Wird zu Beginn jeder Verarbeitung aufgerufen (der Mapper setzt dort seine Fehlermeldungen zurueck).</param>
		public DatenMapperListenVerarbeitung(Func<IAbfragenAusfuehrer> abfragen, Action beimInitialisieren = null)
		{
			_Abfragen = abfragen;
			_BeimInitialisieren = beimInitialisieren;
			AktuelleFehlermeldungen = new FehlerObjekt();
		}

		public FehlerObjekt AktuelleFehlermeldungen { get; private set; }

		public void Initialisiere(ServerParameter serverParameter, int maxUpdateStat, int maxParameter, int maxVersuche, string sqlStatement)
		{
			_ServerParameter = serverParameter;
			_MaxUpdateStat = Math.Max(1, maxUpdateStat);
			_MaxParameter = maxParameter > 0 ? maxParameter : int.MaxValue;
			_MaxVersuche = Math.Max(1, maxVersuche);
			_SqlStatement = sqlStatement;
			_Stapel.Clear();
			_AnzahlParameter = 0;
			AktuelleFehlermeldungen = new FehlerObjekt();
			_BeimInitialisieren?.Invoke();
		}

		public void Verarbeite(IDataParameter[] parameter)
		{
			parameter = parameter ?? new IDataParameter[0];
			if (_Stapel.Count > 0 && _AnzahlParameter + parameter.Length > _MaxParameter)
				FuehreAusstehendeAenderungenDurch();
			_Stapel.Add(new KeyValuePair<string, IDataParameter[]>(_SqlStatement, parameter));
			_AnzahlParameter += parameter.Length;
			if (_Stapel.Count >= _MaxUpdateStat)
				FuehreAusstehendeAenderungenDurch();
		}

		public void FuehreAusstehendeAenderungenDurch()
		{
			if (_Stapel.Count == 0)
				return;
			var stapel = new List<KeyValuePair<string, IDataParameter[]>>(_Stapel);
			_Stapel.Clear();
			_AnzahlParameter = 0;
			if (string.IsNullOrWhiteSpace(_SqlStatement))
			{
				AktuelleFehlermeldungen.Add(new Fehler { Fehlermeldung = "Keine SQL-Anweisung fuer die Listenverarbeitung definiert.", ImplementationsTyp = typeof(T).Name });
				return;
			}
			for (var versuch = 1; ; versuch++)
			{
				try
				{
					_Abfragen().FuehreStatementsAus(_ServerParameter, stapel);
					return;
				}
				catch (Exception e)
				{
					if (versuch < _MaxVersuche)
						continue;
					AktuelleFehlermeldungen.Add(new Fehler
					{
						Fehlermeldung = e.Message,
						Anzeigetext = $"Speichern von {stapel.Count} {typeof(T).Name} nach {versuch} Versuchen fehlgeschlagen.",
						ImplementationsTyp = typeof(T).Name
					});
					return;
				}
			}
		}
	}
}
