using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Implementationen;

namespace ElvoNex.Tools.CsvExport
{
	/// <summary>
	/// Sammelt die CSV-Zeilen eines Exports und haengt sie blockweise an die Datei an. Entweder wird in ein
	/// eigenes temporaeres Verzeichnis geschrieben und die Datei am Ende an ihren Platz verschoben (DSFinV-K),
	/// oder direkt in die Zieldatei (Kassenjournal). Leere Zeilen werden uebergangen.
	/// </summary>
	public abstract class CsvExportSchreiberBasis<TExport, TCsv> : ICsvExportSchreiber<TExport>
	{
		private const int _ZeilenJeBlock = 1000;

		protected ICsvWandler<TExport, TCsv> _CsvExportWandler;
		protected ICsvExportSatzErsteller<TCsv> _CsvExportSatzErsteller;
		protected IDateiSchreiber _DateiSchreiber;
		protected string _TempExportdatei;

		private readonly IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;
		private readonly IDateiBasisOperationen _DateiBasisOperationen;
		private readonly IDateiZipper _DateiZipper;
		private readonly List<string> _Zeilen = new List<string>();
		private string _Exportdatei;
		private string _TempVerzeichnis;
		private Encoding _Encoding;

		protected CsvExportSchreiberBasis(ICsvWandler<TExport, TCsv> csvExportWandler, ICsvExportSatzErsteller<TCsv> csvExportSatzErsteller)
			: this(csvExportWandler, csvExportSatzErsteller, new VerzeichnisBasisOperationen(), new DateiBasisOperationen(), new DateiSchreiber(), new DateiZipper())
		{
		}

		protected CsvExportSchreiberBasis(ICsvWandler<TExport, TCsv> csvExportWandler, ICsvExportSatzErsteller<TCsv> csvExportSatzErsteller,
			IVerzeichnisBasisOperationen verzeichnisBasisOperationen, IDateiBasisOperationen dateiBasisOperationen, IDateiSchreiber dateiSchreiber, IDateiZipper dateiZipper)
		{
			_CsvExportWandler = csvExportWandler;
			_CsvExportSatzErsteller = csvExportSatzErsteller;
			_VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
			_DateiBasisOperationen = dateiBasisOperationen;
			_DateiSchreiber = dateiSchreiber;
			_DateiZipper = dateiZipper;
		}

		/// <summary>
		/// Schreibt direkt in <paramref name="dateipfad"/>: legt das Verzeichnis an und loescht eine vorhandene Datei.
		/// </summary>
		public void BereiteCsvExportVor(string dateipfad)
		{
			_Zeilen.Clear();
			_LoescheTempVerzeichnis();
			_Exportdatei = _TempExportdatei = dateipfad;
			_ErstelleVerzeichnisFuer(dateipfad);

			if (_DateiBasisOperationen.ExistiertDieDatei(dateipfad))
			{
				_DateiBasisOperationen.DateiLoeschen(dateipfad);
			}
		}

		/// <summary>
		/// Schreibt in ein neues temporaeres Verzeichnis; <see cref="VerschiebeCsvExport"/> bringt die Datei nach <paramref name="zielpfad"/>.
		/// </summary>
		public void BereiteCsvExportUeberTempVerzeichnisVor(string zielpfad)
		{
			_Zeilen.Clear();
			_LoescheTempVerzeichnis();
			_Exportdatei = zielpfad;
			_TempVerzeichnis = Path.Combine(Path.GetTempPath(), "ElvoNex.CsvExport." + Guid.NewGuid().ToString("N"));
			_DateiBasisOperationen.ErstelleVerzeichnis(_TempVerzeichnis);
			_TempExportdatei = Path.Combine(_TempVerzeichnis, Path.GetFileName(zielpfad));
		}

		public void SetzeDezimaltrennzeichen(string dezimalTrennzeichen)
		{
			(_CsvExportSatzErsteller as CsvExportSatzErstellerBasis<TCsv>)?._UebernehmeDezimaltrennzeichen(dezimalTrennzeichen);
		}

		public void SetzeEncoding(Encoding encoding)
		{
			_Encoding = encoding;
		}

		public void SchreibeCsvZeile(TExport export)
		{
			_LeseCsvZeileEin(export);
		}

		protected virtual void _LeseCsvZeileEin(TExport export)
		{
			_FuegeZeileAn(_CsvExportSatzErsteller.ErstelleZeileAus(_CsvExportWandler.Wandle(export)));
		}

		protected void _FuegeZeileAn(string zeile)
		{
			if (string.IsNullOrEmpty(zeile))
			{
				return;
			}

			_Zeilen.Add(zeile);

			if (_Zeilen.Count >= _ZeilenJeBlock)
			{
				SchreibeVorhandeneRestzeilen();
			}
		}

		public void SchreibeVorhandeneRestzeilen()
		{
			if (_Zeilen.Count == 0)
			{
				return;
			}

			_DateiSchreiber.Schreibe(new List<string>(_Zeilen), _TempExportdatei, _Encoding);
			_Zeilen.Clear();
		}

		public void SchreibeLeereDateiWennNichtVorhanden()
		{
			if (!_DateiBasisOperationen.ExistiertDieDatei(_TempExportdatei))
			{
				_DateiSchreiber.Schreibe(new List<string>(), _TempExportdatei, _Encoding);
			}
		}

		/// <summary>
		/// Bringt die temporaere Datei an ihren Platz (eine vorhandene wird ersetzt) und loescht das temporaere
		/// Verzeichnis. Ohne temporaeres Verzeichnis (direkt geschrieben) geschieht nichts.
		/// </summary>
		public void VerschiebeCsvExport()
		{
			if (_TempVerzeichnis == null)
			{
				return;
			}

			if (_DateiBasisOperationen.ExistiertDieDatei(_TempExportdatei))
			{
				_ErstelleVerzeichnisFuer(_Exportdatei);
				_DateiBasisOperationen.DateiKopieren(_TempExportdatei, _Exportdatei);
			}

			_LoescheTempVerzeichnis();
		}

		private void _ErstelleVerzeichnisFuer(string dateipfad)
		{
			string verzeichnis = Path.GetDirectoryName(dateipfad);

			if (!string.IsNullOrEmpty(verzeichnis) && !_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis(verzeichnis))
			{
				_DateiBasisOperationen.ErstelleVerzeichnis(verzeichnis);
			}
		}

		private void _LoescheTempVerzeichnis()
		{
			if (_TempVerzeichnis != null && _VerzeichnisBasisOperationen.ExistiertDasVerzeichnis(_TempVerzeichnis))
			{
				_VerzeichnisBasisOperationen.LoescheVerzeichnis(_TempVerzeichnis);
			}

			_TempVerzeichnis = null;
		}
	}
}
