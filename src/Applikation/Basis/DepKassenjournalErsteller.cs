/*
 * Prepares and starts a cash journal export for the register that produced the receipt with the
 * highest kabs_id. Erstelle checks the file name and signature list, then builds export parameters
 * from that receipt and hands them to the export runner. A runner failure or any exception ends in
 * Fehler and false.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;
using JetBrains.Annotations;

namespace ElvoNex.Kasse
{
	public class DepKassenjournalErsteller : IDepKassenjournalErsteller
	{
		[NotNull] private readonly IKabsService _KabsService;
		[NotNull] private readonly IKajoExportDurchfuehrer _KajoExportDurchfuehrer;
		[CanBeNull] private FehlerObjekt _Fehler;

		[NotNull]
		public FehlerObjekt Fehler
		{
			get => _Fehler ?? (_Fehler = new FehlerObjekt());
			set => _Fehler = value;
		}

		public DepKassenjournalErsteller() : this(new global::Implementationen.KabsImplementation(), new KajoExportDurchfuehrer()) { }
		public DepKassenjournalErsteller([NotNull] IKabsService kabsService, [NotNull] IKajoExportDurchfuehrer kajoExportDurchfuehrer)
		{
			_KabsService = kabsService;
			_KajoExportDurchfuehrer = kajoExportDurchfuehrer;
		}

		public bool Erstelle([CanBeNull] ServerParameter serverParameter, [NotNull] string dateiname, [NotNull] DepDaten daten)
		{
			if (string.IsNullOrEmpty(dateiname) || _DatenSindUnvollstaendig(daten))
			{
				_Fehler = new FehlerObjekt("DepKassenjournalErsteller: Die Daten sind unvollständig.");
				return false;
			}
			try
			{
				return _Erstelle(serverParameter, dateiname, daten);
			}
			catch (Exception ausnahme)
			{
				_Fehler = new FehlerObjekt(ausnahme.Message);
				return false;
			}
		}

		private bool _Erstelle(ServerParameter serverParameter, string dateiname, DepDaten daten)
		{
			// A missing serverParameter is replaced only for the parameter lookup. The runner
			// still gets the original value, which may be null.
			var parameter = _ErstelleParameterAus(serverParameter ?? new ServerParameter(), dateiname, daten);
			var erstelltesKassenjournal = _KajoExportDurchfuehrer.Exportiere(serverParameter, parameter);
			// On failure the runner's own Fehler is taken over.
			if (!erstelltesKassenjournal) _Fehler = _KajoExportDurchfuehrer.Fehler;
			return erstelltesKassenjournal;
		}

		[NotNull]
		private ExportKassenJournal _ErstelleParameterAus(ServerParameter serverParameter, string dateiname, DepDaten daten)
		{
			// The receipt with the highest kabs_id supplies branch, register, the mandant for the
			// decimal separator, and the end date. The start date is a fixed early value, so the
			// range covers everything up to that receipt's creation date. Receipt text export is
			// always off.
			var letzterBon = daten.BonSignaturen.OrderByDescending(x => x.kabs_id).First();
			var dezimaltrennzeichen = _KabsService.ErmittleDezimaltrennzeichen(serverParameter, letzterBon.kabs_mandant);
			return new ExportKassenJournal
			{
				KeyFili = letzterBon.kabs_key_fili,
				KassenNr = letzterBon.kabs_kasse,
				DatumVon = new DateTime(1900, 1, 2),
				DatumBis = letzterBon.kabs_anlagedatum,
				Dateiname = dateiname,
				Dezimaltrennzeichen = dezimaltrennzeichen,
				ExportiereBonText = false
			};
		}

		private bool _DatenSindUnvollstaendig(DepDaten daten) => daten == null || daten.BonSignaturen == null || !daten.BonSignaturen.Any();
	}
}
