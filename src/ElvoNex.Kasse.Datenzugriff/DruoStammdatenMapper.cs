/*
 * Declares the DruoStammdaten mapper contract. It adds one lookup of a record from server
 * parameters, keyFili and a byte kasse number.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IDruoStammdatenMapper
        : IDatenMapper<DruoStammdaten>
    {
        DruoStammdaten ErmittleStammdaten(ServerParameter serverParameter, int keyFili, byte kasse);
    }
}
