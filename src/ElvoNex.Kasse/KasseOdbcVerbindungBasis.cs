using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
	/// <summary>
	/// Basis der Klassen, die die Kasse im eigenen Prozess aufruft: sie schalten die Verbindung zwischen der Datenbank
	/// der Kasse und WinWa um und wieder zurueck. Jeder Wechsel reicht den neuen Zugriff an <see cref="_InitialisiereImplementation"/>
	/// und gilt im selben Thread auch fuer die Teile ohne eigenen Zugriff (<see cref="DbZugriff.ImThread"/>).
	/// </summary>
	public abstract class KasseOdbcVerbindungBasis
	{
		/// <summary>Der eingestellte Datenbankzugriff (null: die Standardverbindung des Prozesses).</summary>
		protected IDbZugriff _DbZugriff;

		protected ServerParameter _ServerParameter;

		/// <summary>Die Verbindung fuer <see cref="_SetzeDbVerbindung"/>.</summary>
		protected string _StandardConnectionString;

		private IDbZugriff _GemerkterDbZugriff;
		private IDbZugriff _GemerkterDbZugriffImThread;
		private bool _IstDbVerbindungGemerkt;

		/// <summary>Gibt <see cref="_DbZugriff"/> an die Dienste/Mapper weiter.</summary>
		protected abstract void _InitialisiereImplementation();

		/// <summary>Verbindet mit <see cref="_StandardConnectionString"/>.</summary>
		protected void _SetzeDbVerbindung()
		{
			_MerkeDbVerbindungWennNoetig();
			var dbZugriff = new DbZugriff(string.IsNullOrWhiteSpace(_StandardConnectionString)
				? DbEinstellungen.StandardVerbindung
				: _StandardConnectionString);
			_WechsleZu(dbZugriff, dbZugriff);
		}

		protected virtual void _SetzeDbVerbindungFuerWinwa()
		{
			_StandardConnectionString = "DSN=WinWa;";
			_SetzeDbVerbindung();
		}

		/// <summary>Verbindet mit der Datenbank der Kasse (Einstellung <see cref="DbEinstellungen.SchluesselKasseVerbindung"/>).</summary>
		protected void _SetzeDbVerbindungFuerKasse()
		{
			_MerkeDbVerbindungWennNoetig();
			var dbZugriff = new DbZugriff(DbEinstellungen.KasseVerbindung);
			_WechsleZu(dbZugriff, dbZugriff);
		}

		/// <summary>Stellt die vor dem Wechsel eingestellte Verbindung wieder her.</summary>
		protected void _SetzeDbVerbindungZurueck()
		{
			var vorher = _IstDbVerbindungGemerkt ? _GemerkterDbZugriff : _DbZugriff;
			var vorherImThread = _IstDbVerbindungGemerkt ? _GemerkterDbZugriffImThread : DbZugriff.ImThread;
			_GemerkterDbZugriff = null;
			_GemerkterDbZugriffImThread = null;
			_IstDbVerbindungGemerkt = false;
			_WechsleZu(vorher, vorherImThread);
		}

		protected void _MerkeEingestellteDbVerbindung()
		{
			_GemerkterDbZugriff = _DbZugriff;
			_GemerkterDbZugriffImThread = DbZugriff.ImThread;
			_IstDbVerbindungGemerkt = true;
		}

		private void _MerkeDbVerbindungWennNoetig()
		{
			if (!_IstDbVerbindungGemerkt)
				_MerkeEingestellteDbVerbindung();
		}

		private void _WechsleZu(IDbZugriff dbZugriff, IDbZugriff dbZugriffImThread)
		{
			_DbZugriff = dbZugriff;
			DbZugriff.ImThread = dbZugriffImThread;
			_InitialisiereImplementation();
		}
	}
}
