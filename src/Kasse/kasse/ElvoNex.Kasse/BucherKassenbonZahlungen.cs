/*
 * Books a receipt's payments. For each Kabz it builds one parameter object and runs two injected
 * stored-procedure executors on it, first _SpAusfuehrerKlbz and then
 * _SpAusfuehrerKassenbonZahlungen. The booking errors of every call are gathered into a single
 * FehlerObjekt.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Kasse;
using System.Collections.Generic;

namespace ElvoNex.Kasse
{
	public class BucherKassenbonZahlungen : IBucherKassenbonZahlungen
	{
		private readonly ISpAusfuehrerKassenbonZahlungenBasis _SpAusfuehrerKlbz;
		private readonly ISpAusfuehrerKassenbonZahlungenBasis _SpAusfuehrerKassenbonZahlungen;

		public BucherKassenbonZahlungen() : this(new SpAusfuehrerKassenbonInsertKlbz(), new SpAusfuehrerKassenbonZahlung())
		{
		}

		public BucherKassenbonZahlungen(ISpAusfuehrerKassenbonZahlungenBasis spAusfuehrerKlbz, ISpAusfuehrerKassenbonZahlungenBasis spAusfuehrerKassenbonZahlungen)
		{
			_SpAusfuehrerKlbz = spAusfuehrerKlbz;
			_SpAusfuehrerKassenbonZahlungen = spAusfuehrerKassenbonZahlungen;
		}

		public FehlerObjekt Buche(ServerParameter serverParameter, IList<Kabz> zahlungen)
		{
			var rc = new FehlerObjekt();

			// An empty list returns an empty FehlerObjekt. A null list throws on entering the
			// loop.
			foreach (var zahlung in zahlungen)
			{
				var parameter = _ErstelleBuchungsparameter(zahlung);
				// Errors from the first executor do not stop the second one or the later payments.
				// All errors are only collected.
				rc.AddRange(_SpAusfuehrerKlbz.Execute(serverParameter, parameter).Buchungsfehler);
				rc.AddRange(_SpAusfuehrerKassenbonZahlungen.Execute(serverParameter, parameter).Buchungsfehler);
			}
			return rc;
		}

		private BuchungsparameterKassenbonZahlungen _ErstelleBuchungsparameter(Kabz zahlung)
		{
			return new BuchungsparameterKassenbonZahlungen
			{
				Zahlung = zahlung
			};
		}
	}
}
