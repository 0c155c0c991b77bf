/*
 * Writes and compares Kajo checksums through the connection held in Connection. It writes them per
 * receipt number or per receipt, and it compares them for an imported id or within a loaded
 * journal list. All identifiers are passed as strings, and every call takes a key.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Kasse
{
    public interface IKajoPruefsummenFueller
    {
        string Connection { get; set; }

        bool SchreibeFuerBonNr(string mandant, string keyFili, string kasse, string kassenStart,
                               string bonNr, string schluessel);

        bool SchreibeFuerKassenBon(string mandant, string keyFili, string kasse,
                                   string kassenStart, string bonNr, string schluessel);

        bool VergleichePruefsummenFuerImport(string mandant, string keyFili, string kasse, string id, string schluessel);

        void VergleichePruefsummenIn(IList<Kajo> kassenjournal, string schluessel);
    }
}
