/*
 * Writes and compares receipt checksums through the connection held in Connection. It writes them
 * per receipt number or per receipt, each with a DSFinV-K switch, and compares them for an
 * imported id. All identifiers are passed as strings, and every call takes a key.
 */
namespace ElvoNex.Kasse
{
    public interface IBonPruefsummenFueller
    {
        string Connection { get; set; }

        bool SchreibeFuerBonNr(string mandant, string keyFili, string kasse, string kassenStart, 
                               string bonNr, string schluessel, bool dsFinVkAktiv);

        bool SchreibeFuerKassenBon(string mandant, string keyFili, string kasse, string kassenStart, 
                                   string bonNr, string schluessel, bool dsFinVkAktiv);
        
        bool VergleichePruefsummenFuerImport(string mandant, string keyFili, string kasse, string id, 
                                             string kassenStart, string bonNr, string schluessel);
    }
}
