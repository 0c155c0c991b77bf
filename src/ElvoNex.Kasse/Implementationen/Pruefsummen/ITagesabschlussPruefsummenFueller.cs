/*
 * Writes and compares day-end checksums for one mandant, keyFili, kasse and Kassenstart through
 * Connection, with a DSFinV-K switch when writing.
 */
namespace ElvoNex.Kasse
{
    public interface ITagesabschlussPruefsummenFueller
    {
        string Connection { get; set; }

        bool SchreibeFuerTagesabschluss(string mandant, string keyFili, string kasse, string kassenStart,
                                        string schluessel, bool dsFinVkAktiv);

        bool VergleichePruefsummenFuerTagesabschluss(string mandant, string keyFili, string kasse, string kassenStart,
                                                     string schluessel);
    }
}
