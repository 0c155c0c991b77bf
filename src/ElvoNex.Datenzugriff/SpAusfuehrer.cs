using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Fuehrt eine gespeicherte Prozedur aus: der Name kommt aus <see cref="_SetzeSpAufruf"/>, die Parameter aus <see cref="_ErzeugeParameter"/>.
	/// </summary>
	public abstract class SpAusfuehrer<TParameter, TErgebnis>
		where TParameter : IBuchungsparameter
		where TErgebnis : IBuchungsergebnis, new()
	{
		protected readonly IAbfragenAusfuehrer _Abfrage;
		protected string _SpAufruf;

		protected SpAusfuehrer()
			: this(new AbfragenAusfuehrer())
		{
		}

		protected SpAusfuehrer(IAbfragenAusfuehrer ausfuehrer)
		{
			_Abfrage = ausfuehrer ?? new AbfragenAusfuehrer();
			_SetzeSpAufruf();
		}

		/// <summary>Setzt <see cref="_SpAufruf"/> (und was die Parameter sonst brauchen).</summary>
		protected abstract void _SetzeSpAufruf();

		protected abstract IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, TParameter buchungsparameter);

		/// <summary>Fuehrt die Prozedur aus; Fehler stehen in Buchungsfehler (nie null).</summary>
		public virtual TErgebnis Execute(ServerParameter serverParameter, TParameter buchungsparameter)
		{
			var ergebnis = new TErgebnis();
			ergebnis.Buchungsfehler = new FehlerObjekt();
			try
			{
				_Abfrage.FuehreStatementAus(serverParameter, _SpAufruf, _ErzeugeParameter(serverParameter, buchungsparameter), CommandType.StoredProcedure);
			}
			catch (Exception e)
			{
				ergebnis.Buchungsfehler.Add(new Fehler { Fehlermeldung = e.Message, Anzeigetext = _SpAufruf + ": " + e.Message, ImplementationsTyp = GetType().Name });
			}
			return ergebnis;
		}

		protected TWert _ErmittleWert<TWert>(IDataRecord datensatz, string spalte)
		{
			return DatensatzLeser.ErmittleWert<TWert>(datensatz, spalte);
		}
	}
}
