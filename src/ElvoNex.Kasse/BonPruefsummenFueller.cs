/*
 * Combines several checksum fillers so that one call covers one receipt. A Kajo filler and a list
 * of further IBonPruefsummenFueller instances are driven with the same receipt keys. The Kajo
 * filler runs first in every method, and the list members follow in list order. All results fold
 * into one bool that is false if any filler reports false, but a failure never stops the fillers
 * after it. Assigning Connection hands the same value to every filler, so one assignment here
 * configures them all.
 */
using System.Collections.Generic;

namespace ElvoNex.Kasse
{
    public class BonPruefsummenFueller : IBonPruefsummenFueller
    {
        private readonly IKajoPruefsummenFueller _KajoPruefsummenFueller;
        private string _Connection;

        public string Connection
        {
            get { return _Connection; }
            set
            {
                _Connection = value;
                // Propagates the value at once, so the list must already be non-null; the
                // injecting constructor does not check it.
                _TrageConnectionEin();
            }
        }

        /// <summary>
        /// The order of this list is the order in which the fillers are called.
        /// </summary>
        private IList<IBonPruefsummenFueller> _PruefsummenFueller { get; set; }

        private void _TrageConnectionEin()
        {
            _KajoPruefsummenFueller.Connection = _Connection;
            foreach (var f in _PruefsummenFueller)
            {
                f.Connection = _Connection;
            }
        }

        public BonPruefsummenFueller()
        {
            _KajoPruefsummenFueller = new KajoPruefsummenFueller();
            // Default set of five table fillers; the Kajo filler is kept apart because its methods
            // take no dsFinVkAktiv flag.
            _PruefsummenFueller = new List<IBonPruefsummenFueller>
            {
                new KjktPruefsummenFueller(),
                new KjptPruefsummenFueller(),
                new KjkmPruefsummenFueller(),
                new KjkzPruefsummenFueller(),
                new KjrfPruefsummenFueller()
            };
        }

        public BonPruefsummenFueller(IKajoPruefsummenFueller kajoPruefsummenFueller, IList<IBonPruefsummenFueller> pruefsummenFueller)
        {
            // Injected instances are used as given, and none of them receives a connection until
            // Connection is assigned.
            _KajoPruefsummenFueller = kajoPruefsummenFueller;
            _PruefsummenFueller = pruefsummenFueller;
        }

        public bool SchreibeFuerBonNr(string mandant, string keyFili, string kasse, string kassenStart, string bonNr, string schluessel, bool dsFinVkAktiv)
        {
            var ergebnis = _KajoPruefsummenFueller.SchreibeFuerBonNr(mandant, keyFili, kasse, kassenStart, bonNr, schluessel);
            // With the flag off only the Kajo result counts and the list is not touched.
            if (!dsFinVkAktiv)
            {
                return ergebnis;
            }
            foreach (var f in _PruefsummenFueller)
            {
                // Example: Kajo true and one list filler false yields false, and the fillers after
                // that one are still called.
                if (!f.SchreibeFuerBonNr(mandant, keyFili, kasse, kassenStart, bonNr, schluessel, dsFinVkAktiv))
                {
                    ergebnis = false;
                }
            }
            return ergebnis;
        }

        public bool SchreibeFuerKassenBon(string mandant, string keyFili, string kasse, string kassenStart, string bonNr, string schluessel, bool dsFinVkAktiv)
        {
            var ergebnis = _KajoPruefsummenFueller.SchreibeFuerKassenBon(mandant, keyFili, kasse, kassenStart, bonNr, schluessel);
            if (!dsFinVkAktiv)
            {
                return ergebnis;
            }
            foreach (var f in _PruefsummenFueller)
            {
                if (!f.SchreibeFuerKassenBon(mandant, keyFili, kasse, kassenStart, bonNr, schluessel, dsFinVkAktiv))
                {
                    ergebnis = false;
                }
            }
            return ergebnis;
        }

        public bool VergleichePruefsummenFuerImport(string mandant, string keyFili, string kasse, string id, string kassenStart, string bonNr, string schluessel)
        {
            // Unlike the write methods there is no flag check here, and the Kajo filler receives
            // id but not kassenStart or bonNr.
            var ergebnis = _KajoPruefsummenFueller.VergleichePruefsummenFuerImport(mandant, keyFili, kasse, id, schluessel);
            foreach (var f in _PruefsummenFueller)
            {
                if (!f.VergleichePruefsummenFuerImport(mandant, keyFili, kasse, id, kassenStart, bonNr, schluessel))
                {
                    ergebnis = false;
                }
            }
            return ergebnis;
        }
    }
}
