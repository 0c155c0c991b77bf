/*
 * Writes the blocks from the file builder into one timestamped .json file in an existing
 * directory. SchreibeFuer first requires card data and an existing directory, and stores both in
 * fields. It then asks the builder for blocks and writes only if at least one came back. An
 * existing file with the same name is deleted before writing.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using JetBrains.Annotations;

namespace ElvoNex.Kasse
{
	public class DepDatenPruefdateiSchreiber : IDepDatenPruefdateiSchreiber
	{
		[NotNull] private readonly IDepDatenPruefdateiErsteller _DepDatenPruefdateiErsteller;
		[NotNull] private readonly global::Implementationen.IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;
		[NotNull] private readonly global::Implementationen.IDateiBasisOperationen _DateiBasisOperationen;
		[NotNull] private readonly IDateiSchreiber _DateiSchreiber;
		[NotNull] private System.Collections.Generic.IList<Kaut> _Kartendaten;
		[NotNull] private string _Dateipfad;
		/// <summary>
		/// Internal and replaceable; the file name's timestamp comes from whatever this returns.
		/// </summary>
		[NotNull] internal Func<DateTime> _AktuellesDatum = () => DateTime.Now;

		[UsedImplicitly]
		public DepDatenPruefdateiSchreiber() : this(new DepDatenPruefdateiErsteller(), new global::Implementationen.VerzeichnisBasisOperationen(), new global::Implementationen.DateiBasisOperationen(), new DateiSchreiber()) { }

		public DepDatenPruefdateiSchreiber([NotNull] IDepDatenPruefdateiErsteller depDatenPruefdateiErsteller, [NotNull] global::Implementationen.IVerzeichnisBasisOperationen verzeichnisBasisOperationen, [NotNull] global::Implementationen.IDateiBasisOperationen dateiBasisOperationen, [NotNull] IDateiSchreiber dateiSchreiber)
		{
			_DepDatenPruefdateiErsteller = depDatenPruefdateiErsteller;
			_VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
			_DateiBasisOperationen = dateiBasisOperationen;
			_DateiSchreiber = dateiSchreiber;
		}

		public bool SchreibeFuer([NotNull] DepDaten daten, [NotNull] string dateipfad)
		{
			// The checks store the card list and path in fields that later steps read, so they
			// must come first. The || skips the path check when the data is incomplete.
			if (!_DepDatenSindVollstaendig(daten) || _PfadIstUngueltig(dateipfad))
				return false;
			if (!_ErstellePruefdateien())
				return false;
			_SchreibePruefdatei();
			return true;
		}

		private bool _ErstellePruefdateien() => _DepDatenPruefdateiErsteller.ErstelleFuer(_Kartendaten);

		private void _SchreibePruefdatei()
		{
			// If no blocks were built, for example because every card lacks a hex serial, no file
			// is written, yet SchreibeFuer still returns true.
			if (!_DepDatenPruefdateiErsteller.PruefdateiListe.Any())
				return;
			var dateiname = _ErstelleDateinamen();
			if (_DateiBasisOperationen.ExistiertDieDatei(dateiname))
				_DateiBasisOperationen.DateiLoeschen(dateiname);
			_DateiSchreiber.Schreibe(_DepDatenPruefdateiErsteller.PruefdateiListe, dateiname);
		}

		/// <summary>
		/// The path passes through AddBackslash, followed by the fixed name and a 14-digit
		/// yyyyMMddHHmmss stamp, e.g. cryptographicMaterialContainer.&lt;stamp&gt;.json. Two writes
		/// within the same second get the same name, so the second one replaces the first.
		/// </summary>
		private string _ErstelleDateinamen() => $"{_Dateipfad.AddBackslash()}{_Dateiname}.{_AktuellesDatum().ToString("yyyyMMddHHmmss")}.json";

		private bool _DepDatenSindVollstaendig(DepDaten daten)
		{
			if (daten == null || daten.Kartendaten == null || !daten.Kartendaten.Any())
				return false;
			_Kartendaten = daten.Kartendaten;
			return true;
		}

		private bool _PfadIstUngueltig(string dateipfad)
		{
			_Dateipfad = dateipfad;
			return string.IsNullOrEmpty(_Dateipfad) || !_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis(_Dateipfad);
		}

		private const string _Dateiname = "cryptographicMaterialContainer";
	}
}
