using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Fuehrt eine gespeicherte Prozedur aus, die Zeilen liefert; jede Zeile wird zu einem TDaten.
	/// </summary>
	public abstract class SpAusfuehrerMitErgebnis<TDaten, TParameter, TErgebnis> : SpAusfuehrer<TParameter, TErgebnis>
		where TDaten : IBuchungsrueckgabewert
		where TParameter : IBuchungsparameter
		where TErgebnis : IBuchungsergebnis, new()
	{
		protected SpAusfuehrerMitErgebnis()
		{
		}

		protected abstract TErgebnis _ErzeugeRueckgabewert(IList<TDaten> liste);

		protected abstract TDaten _ErzeugeDatenObjektAus(IDataRecord datensatz);

		public override TErgebnis Execute(ServerParameter serverParameter, TParameter buchungsparameter)
		{
			return _FuehreAufrufDurch(serverParameter, _ErzeugeParameter(serverParameter, buchungsparameter));
		}

		/// <summary>Fuehrt die Prozedur aus und liest ihre Zeilen; bei einem Fehler: leere Liste und der Fehler in Buchungsfehler.</summary>
		protected TErgebnis _FuehreAufrufDurch(ServerParameter serverParameter, IDataParameter[] parameter)
		{
			var liste = new List<TDaten>();
			Exception fehler = null;
			try
			{
				using (var reader = _Abfrage.ErstelleReader(serverParameter, _SpAufruf, parameter, CommandType.StoredProcedure))
				{
					while (reader.Read())
						liste.Add(_ErzeugeDatenObjektAus(reader));
				}
			}
			catch (Exception e)
			{
				fehler = e;
				liste.Clear();
			}
			var ergebnis = _ErzeugeRueckgabewert(liste);
			if (ergebnis.Buchungsfehler == null)
				ergebnis.Buchungsfehler = new FehlerObjekt();
			if (fehler != null)
				ergebnis.Buchungsfehler.Add(new Fehler { Fehlermeldung = fehler.Message, Anzeigetext = _SpAufruf + ": " + fehler.Message, ImplementationsTyp = GetType().Name });
			return ergebnis;
		}
	}
}
