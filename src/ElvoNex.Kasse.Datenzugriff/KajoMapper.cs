/*
 * Declares two Kajo mapper contracts over the same generic base.
 */
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Export side: writes the filtered data to the named file with the given decimal separator and
    /// key, optionally including receipt text, and returns problems as FehlerObjekt.
    /// </summary>
    public interface IKajoExportMapper
        : IDatenMapper<Kajo>
    {
        FehlerObjekt ErmittleUndSchreibeDaten(ServerParameter serverParameter, IList<Filterkriterium> filter, string dateiname, string dezimalTrennzeichen, bool exportiereBonText, string schluessel);
    }

    /// <summary>
    /// Persistence side: saves one receipt's deviation and builds a Kajo from a single IDataRecord
    /// row.
    /// </summary>
    public interface IKajoMapper
        : IDatenMapper<Kajo>
    {
        FehlerObjekt SpeichereAbweichungFuer(ServerParameter serverParameter, Kajo bon);
        Kajo ErzeugeDatenObjektAus(IDataRecord datensatz);
    }
}
