/*
 * Combines several ITagesabschlussPruefsummenFueller into one that implements the same interface.
 * Setting Connection copies the string to every child. Each of the two operations runs on all
 * children in list order and reports success only when every child succeeds. The default
 * constructor fills the list with six fixed fillers; the other constructor accepts any list.
 */
using System.Collections.Generic;

namespace ElvoNex.Kasse
{
    public class TagesabschlussPruefsummenFueller
        : ITagesabschlussPruefsummenFueller
    {
        private string _Connection;
        public string Connection
        {
            get { return _Connection; }
            // Children receive the value only at the moment it is set. A child added to an
            // injected list afterwards keeps its own connection, and a null injected list makes
            // this setter throw.
            set { _Connection = value; _TrageConnectionEin(); }
        }

        private void _TrageConnectionEin()
        {
            foreach (var pruefsummenFueller in _PruefsummenFueller)
            {
                pruefsummenFueller.Connection = _Connection;
            }
        }

        public TagesabschlussPruefsummenFueller()
        {
            // Default order: Kajs, Kajg, Kajm, Kajt, Kajw, then Kajz. Every write and comparison
            // follows this order.
            _PruefsummenFueller = new List<ITagesabschlussPruefsummenFueller>
                                      {
                                          new KajsPruefsummenFueller(),
                                          new KajgPruefsummenFueller(),
                                          new KajmPruefsummenFueller(),
                                          new KajtPruefsummenFueller(),
                                          new KajwPruefsummenFueller(),
                                          new KajzPruefsummenFueller(),
                                      };
        }

        public TagesabschlussPruefsummenFueller(IList<ITagesabschlussPruefsummenFueller> pruefsummenFueller)
        {
            _PruefsummenFueller = pruefsummenFueller;
        }

        private IList<ITagesabschlussPruefsummenFueller> _PruefsummenFueller
        {
            get;
            set;
        }

        public bool SchreibeFuerTagesabschluss(string mandant, string keyFili, string kasse, string kassenStart, string schluessel, bool dsFinVkAktiv)
        {
            bool erfolgreich = true;
            foreach (ITagesabschlussPruefsummenFueller pruefsummenFueller in _PruefsummenFueller)
            {
                // A failure does not stop the loop, so every child still writes. For example,
                // results true, false, true run all three children and return false. An empty list
                // returns true.
                if (false == pruefsummenFueller.SchreibeFuerTagesabschluss(mandant, keyFili, kasse, kassenStart, schluessel, dsFinVkAktiv)) { erfolgreich = false; }
            }

            return erfolgreich;
        }

        public bool VergleichePruefsummenFuerTagesabschluss(string mandant, string keyFili, string kasse, string kassenStart, string schluessel)
        {
            bool erfolgreich = true;
            foreach (ITagesabschlussPruefsummenFueller pruefsummenFueller in _PruefsummenFueller)
            {
                // As with writing, every child is compared even after an earlier failure, and one
                // false makes the whole result false.
                if (false == pruefsummenFueller.VergleichePruefsummenFuerTagesabschluss(mandant, keyFili, kasse, kassenStart, schluessel)) { erfolgreich = false; }
            }

            return erfolgreich;
        }
    }
}
