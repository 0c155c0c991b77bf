/*
 * XML variant of the DSFinV-K exporter; it gets database access through Initialisiere and also
 * takes a count of certificate fields.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    public interface IDsFinVkExportiererXml
    {
        void Initialisiere(IDbZugriff dbZugriff);

        FehlerObjekt Exportiere(IDsFinVkParameter exportParameter, string tabellenname, int anzahlZertFelder);
    }
}
