/*
 * Result of a customer-key lookup: any errors go in Buchungsfehler and the found KundSchluessel
 * entries in Daten.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    #region BuchungsergebnisGetKundSchluessel

    public class BuchungsergebnisGetKundSchluessel : IBuchungsergebnis
    {
        public FehlerObjekt Buchungsfehler { get; set; }
        public IList<KundSchluessel> Daten { get; set; }
    }

    #endregion
}
