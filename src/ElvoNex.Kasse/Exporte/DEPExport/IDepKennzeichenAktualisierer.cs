/*
 * Updates flags for the given DepDaten and returns a success flag.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public interface IDepKennzeichenAktualisierer
    {
        bool AktualisiereFuer(DepDaten daten);
    }
}
