/*
 * Collects the errors of one call as a list of Fehler entries. Every constructor chains to the
 * parameterless one, which creates the list, so Add can be used right away. Add silently drops a
 * null entry. AddRange merges another object's entries and takes over its EingefuegterSchluessel
 * only while its own is still null, so the first key set wins. HatFehler is true as soon as one
 * entry exists. ToString joins all entries into one line.
 */
using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen
{
	public enum FehlerNummer
	{
		/// <summary>
		/// Zero, so a Fehler whose FehlerNr is never set reads as NichtDefiniert; the next members
		/// take 1 and 2.
		/// </summary>
		NichtDefiniert = 0,
		LeererText,
		WIPOS_0002
	}

	/// <summary>
	/// Ein Fehler.
	/// </summary>
	public class Fehler
	{
		public string Fehlermeldung { get; set; }

		public string Anzeigetext { get; set; }

		public string ImplementationsTyp { get; set; }

		public FehlerNummer FehlerNr { get; set; }
	}

	/// <summary>
	/// Sammelt die Fehler eines Aufrufs.
	/// </summary>
	public class FehlerObjekt
	{
		public FehlerObjekt()
		{
			Fehlermeldungen = new List<Fehler>();
		}

		public FehlerObjekt(string fehlermeldung) : this(fehlermeldung, null)
		{
		}

		public FehlerObjekt(string fehlermeldung, string anzeigetext) : this(fehlermeldung, anzeigetext, FehlerNummer.NichtDefiniert)
		{
		}

		public FehlerObjekt(string fehlermeldung, string anzeigetext, FehlerNummer fehlerNummer) : this()
		{
			Add(new Fehler { Fehlermeldung = fehlermeldung, Anzeigetext = anzeigetext, FehlerNr = fehlerNummer });
		}

		public IList<Fehler> Fehlermeldungen { get; set; }

		/// <summary>Der Schluessel (oder Pfad), den der Aufruf erzeugt hat.</summary>
		public string EingefuegterSchluessel { get; set; }

		public bool HatFehler()
		{
			// The list has a public setter and may be replaced by null, so this checks for null
			// before counting.
			return Fehlermeldungen != null && Fehlermeldungen.Count > 0;
		}

		public void Add(Fehler fehler)
		{
			if (fehler != null)
				Fehlermeldungen.Add(fehler);
		}

		public void Add(string fehlermeldung)
		{
			Add(fehlermeldung, null);
		}

		public void Add(string fehlermeldung, string anzeigetext)
		{
			Add(new Fehler { Fehlermeldung = fehlermeldung, Anzeigetext = anzeigetext });
		}

		public void AddRange(IEnumerable<Fehler> fehler)
		{
			if (fehler == null)
				return;
			// ToList takes a snapshot, so passing this object's own list does not change it while
			// it is being enumerated.
			foreach (var f in fehler.ToList())
				Add(f);
		}

		public void AddRange(FehlerObjekt fehlerObjekt)
		{
			if (fehlerObjekt == null)
				return;
			AddRange(fehlerObjekt.Fehlermeldungen);
			// Keeps an already set key; a key arriving later from a merged object is ignored.
			if (EingefuegterSchluessel == null)
				EingefuegterSchluessel = fehlerObjekt.EingefuegterSchluessel;
		}

		public override string ToString()
		{
			// An Anzeigetext that is empty or equal to the message is left out. For example,
			// "A"/"B" and "A"/"A" give "A (B); A".
			return Fehlermeldungen == null
				? string.Empty
				: string.Join("; ", Fehlermeldungen.Select(f => string.IsNullOrEmpty(f.Anzeigetext) || f.Anzeigetext == f.Fehlermeldung
					? f.Fehlermeldung
					: f.Fehlermeldung + " (" + f.Anzeigetext + ")"));
		}
	}
}
