/*
 * Updates a quarterly-backup marker from a set of receipt signatures. The signature with the
 * highest kabs_id supplies the mandant and the type. IQuartalssicherungKennzeichenErmittler turns
 * that type into a marker string. The marker is sent with the mandant to IKabsService, and the
 * result is true only when the service reports no error.
 */
using GlobaleDefinitionen;
using Implementationen;
using System.Linq;


namespace ElvoNex.Kasse
{
	public class DepKennzeichenAktualisierer : IDepKennzeichenAktualisierer
	{
		private readonly IQuartalssicherungKennzeichenErmittler _QuartalssicherungKennzeichenErmittler;
		private readonly IKabsService _KabsService;
		/// <summary>
		/// Filled by _ErmittleMandantUndTypAus and read afterwards by _Aktualisiere and
		/// _ErmittleKennzeichen, so it must be set before either runs.
		/// </summary>
		private byte _Mandant;
		private string _Typ;

		public DepKennzeichenAktualisierer()
			: this(new QuartalssicherungKennzeichenErmittler(), new KabsImplementation())
		{ }

		public DepKennzeichenAktualisierer(IQuartalssicherungKennzeichenErmittler quartalssicherungKennzeichenErmittler, IKabsService kabsService)
		{
			_QuartalssicherungKennzeichenErmittler = quartalssicherungKennzeichenErmittler;
			_KabsService = kabsService;
		}


		/// <summary>
		/// Returns false without calling the service when the data is incomplete; otherwise it
		/// returns the service outcome.
		/// </summary>
		public bool AktualisiereFuer(DepDaten daten)
		{
			if (_DatenSindUnvollstaendig(daten))
			{
				return false;
			}

			return _AktualisiereFuer(daten);
		}

		private bool _AktualisiereFuer(DepDaten daten)
		{
			_ErmittleMandantUndTypAus(daten);

			return _Aktualisiere(_ErmittleKennzeichen());
		}

		private bool _Aktualisiere(string kennzeichen)
		{
			var fehlerObjekt = _KabsService.AktualisiereKennzeichenFuerQuartalssicherung(new ServerParameter(), _Mandant, kennzeichen);

			// Only the presence of an error counts; the error object itself is not passed on.
			return !fehlerObjekt.HatFehler();
		}

		private string _ErmittleKennzeichen()
		{
			return _QuartalssicherungKennzeichenErmittler.ErmittleAus(_Typ);
		}

		private void _ErmittleMandantUndTypAus(DepDaten daten)
		{
			// The highest kabs_id counts as the latest signature. First cannot throw here because
			// an empty list is already rejected by _DatenSindUnvollstaendig.
			var letzteSignatur = daten.BonSignaturen.OrderByDescending(x => x.kabs_id).First();

			_Mandant = letzteSignatur.kabs_mandant;
			_Typ = letzteSignatur.kabs_typ;
		}
		private bool _DatenSindUnvollstaendig(DepDaten daten)
		{
			// Null data, a null list or an empty list all count as incomplete.
			return daten == null || daten.BonSignaturen == null || !daten.BonSignaturen.Any();
		}

	}
}
