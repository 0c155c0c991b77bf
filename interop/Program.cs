/*
 * Takes an optional --connection= option from anywhere in the arguments and treats the first
 * remaining value as the verb and the rest as positional values. Each verb builds one backend
 * class, calls one method with those values and prints its boolean result. The exit code is 0 for
 * true, 1 for false and 2 for an empty or unknown verb. The DEP verbs instead run a fixed sequence
 * of collecting, exporting, writing and flag-updating steps.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.InterOp.Beispiel
{
	/// <summary>
	/// Spielt die Rolle der Kasse (POS): erzeugt die InterOp-Klassen mit ihren parameterlosen Konstruktoren, wie es die
	/// COM-Aktivierung der Kasse tut, ruft sie mit den Werten der Kommandozeile auf und gibt ihre Antwort aus.
	/// </summary>
	public static class Program
	{
		private const string _Hilfe = @"Aufruf: ElvoNex.Kasse.InterOp.Beispiel.exe [--connection=<ODBC-Verbindung>] <Verb> <Werte...>
  bon-schreiben            mandant keyFili kasse kassenStart bonNr schluessel dsFinVkAktiv(1/0)
  kassenbon-schreiben      mandant keyFili kasse kassenStart bonNr schluessel dsFinVkAktiv(1/0)
  bon-vergleichen          mandant keyFili kasse id kassenStart bonNr schluessel
  tagesabschluss-schreiben mandant keyFili kasse kassenStart schluessel dsFinVkAktiv(1/0)
  tagesabschluss-vergleichen mandant keyFili kasse kassenStart schluessel
  journal                  keyFili kasse datumVon datumBis exportDatei dezimalTrennzeichen exportiereBonText(1/0) schluessel
  paket                    keyFili kassenNr datumVon datumBis dateiname dateipfad dezimaltrennzeichen exportiereBonText(1/0)
  dep                      mandant keyFili kasse datumVon datumBis ordner journalDatei mitVerkaufsdaten(1/0)
  dep-quartal              mandant keyFili kasse datumBis ordner journalDatei mitVerkaufsdaten(1/0)
Datumswerte im Format yyyy-MM-dd.";

		public static int Main(string[] args)
		{
			var connection = args.FirstOrDefault(a => a.StartsWith("--connection="))?.Substring("--connection=".Length);
			var werte = args.Where(a => !a.StartsWith("--connection=")).ToArray();
			if (werte.Length == 0)
			{
				Console.WriteLine(_Hilfe);
				return 2;
			}

			// a holds only the values after the verb, so a[0] is the first value listed in the
			// help text.
			var a = werte.Skip(1).ToArray();
			switch (werte[0])
			{
				case "bon-schreiben":
					// A flag counts as true only for the exact text "1"; any other text, such as
					// "true", gives false.
					return _Antwort(_Bon(connection).SchreibeFuerBonNr(a[0], a[1], a[2], a[3], a[4], a[5], a[6] == "1"));
				case "kassenbon-schreiben":
					return _Antwort(_Bon(connection).SchreibeFuerKassenBon(a[0], a[1], a[2], a[3], a[4], a[5], a[6] == "1"));
				case "bon-vergleichen":
					return _Antwort(_Bon(connection).VergleichePruefsummenFuerImport(a[0], a[1], a[2], a[3], a[4], a[5], a[6]));
				case "tagesabschluss-schreiben":
					return _Antwort(_Tagesabschluss(connection).SchreibeFuerTagesabschluss(a[0], a[1], a[2], a[3], a[4], a[5] == "1"));
				case "tagesabschluss-vergleichen":
					return _Antwort(_Tagesabschluss(connection).VergleichePruefsummenFuerTagesabschluss(a[0], a[1], a[2], a[3], a[4]));
				case "journal":
					var journal = new KajoExportDurchfuehrer();
					// Only the journal verb passes an error object, so it is the only verb whose
					// error details can be printed.
					return _Antwort(journal.Exportiere(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7]), journal.Fehler);
				case "paket":
					// The numbers are parsed without culture handling. KassenNr must fit a byte (0
					// to 255), and a value that does not parse throws instead of producing exit
					// code 1.
					return _Antwort(new global::Implementationen.ExportKassenjournalDurchfuehrer().Exportiere(new ExportKassenJournal
					{
						KeyFili = int.Parse(a[0]),
						KassenNr = byte.Parse(a[1]),
						DatumVon = _Datum(a[2]),
						DatumBis = _Datum(a[3]),
						Dateiname = a[4],
						Dateipfad = a[5],
						Dezimaltrennzeichen = a[6],
						ExportiereBonText = a[7] == "1"
					}));
				case "dep":
				case "dep-quartal":
					// Both DEP verbs share one method; the verb only decides whether the quarterly
					// layout of the values applies.
					return _Dep(werte[0] == "dep-quartal", a);
				default:
					Console.WriteLine(_Hilfe);
					return 2;
			}
		}

		/// <summary>Der DEP-Export in der Reihenfolge der Kasse; nach einer Quartalssicherung wird das Kennzeichen gesetzt.</summary>
		private static int _Dep(bool quartal, string[] a)
		{
			byte mandant = byte.Parse(a[0]);
			int keyFili = int.Parse(a[1]);
			byte kasse = byte.Parse(a[2]);
			// The quarterly form has no start date, so every later value moves one place to the
			// left. For "dep", datumBis is a[4] and ordner is a[5]; for "dep-quartal", they are
			// a[3] and a[4].
			var i = quartal ? 3 : 4;
			var datumBis = _Datum(a[i]);
			var ordner = a[i + 1];
			var journalDatei = a[i + 2];
			var mitVerkaufsdaten = a[i + 3] == "1";

			var ermittler = new DepDatenErmittler();
			// Quarter and mitVerkaufsdaten together choose one of four collector methods. a[3] is
			// read as the start date only in the period branches.
			DepDaten daten = quartal
				? (mitVerkaufsdaten ? ermittler.ErmittleFuerQuartalssicherungMitVerkaufsdaten(mandant, keyFili, kasse, datumBis)
					: ermittler.ErmittleFuerQuartalssicherung(mandant, keyFili, kasse, datumBis))
				: (mitVerkaufsdaten ? ermittler.ErmittleFuerZeitraumMitVerkaufsdaten(mandant, keyFili, kasse, _Datum(a[3]), datumBis)
					: ermittler.ErmittleFuerZeitraum(mandant, keyFili, kasse, _Datum(a[3]), datumBis));
			// A null result or null lists are printed as 0, so the counts can always be shown.
			Console.WriteLine("DepDatenErmittler: {0} Bons, {1} Karten", daten?.BonSignaturen?.Count ?? 0, daten?.Kartendaten?.Count ?? 0);

			var export = new DepDatenExportErsteller();
			var erstellt = mitVerkaufsdaten ? export.ErstelleMitVerkaufsdatenFuer(daten) : export.ErstelleFuer(daten);
			Console.WriteLine("DepDatenExportErsteller: {0} {1}", erstellt, export.Fehler);
			if (erstellt)
			{
				// The DEP export is written under a fixed file name in ordner, and only when the
				// export reports success.
				var depDatei = Path.Combine(ordner, "dep-export.json");
				File.WriteAllText(depDatei, export.DepExport);
				Console.WriteLine("  DEP-Export: {0}", depDatei);
			}

			// The check file and the journal are written even when the export failed, and both
			// receive the same collected data.
			Console.WriteLine("DepDatenPruefdateiSchreiber: {0}", new DepDatenPruefdateiSchreiber().SchreibeFuer(daten, ordner));

			var journal = new DepKassenjournalErsteller();
			Console.WriteLine("DepKassenjournalErsteller: {0} {1}", journal.Erstelle(new ServerParameter(), journalDatei, daten), journal.Fehler);

			// The flag is updated only for the quarterly backup, as the last step after all files
			// have been written.
			if (quartal)
				Console.WriteLine("DepKennzeichenAktualisierer: {0}", new DepKennzeichenAktualisierer().AktualisiereFuer(daten));
			// The return value is 0 whatever the individual steps reported; their results appear
			// only in the console output.
			return 0;
		}

		private static BonPruefsummenFueller _Bon(string connection)
		{
			var fueller = new BonPruefsummenFueller();
			// Without --connection, the fueller keeps the Connection it was constructed with.
			if (connection != null)
				fueller.Connection = connection;
			return fueller;
		}

		private static TagesabschlussPruefsummenFueller _Tagesabschluss(string connection)
		{
			var fueller = new TagesabschlussPruefsummenFueller();
			if (connection != null)
				fueller.Connection = connection;
			return fueller;
		}

		private static DateTime _Datum(string wert)
		{
			// Only the exact pattern is accepted, so a month or day written with one digit throws
			// a FormatException.
			return DateTime.ParseExact(wert, "yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		private static int _Antwort(bool ergebnis, FehlerObjekt fehler = null)
		{
			Console.WriteLine(ergebnis);
			// The error text is printed only when the object reports errors.
			if (fehler != null && fehler.HatFehler())
				Console.WriteLine(fehler);
			return ergebnis ? 0 : 1;
		}
	}
}
