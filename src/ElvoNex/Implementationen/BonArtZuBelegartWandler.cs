/*
 * Maps a numeric bon type to a process-type string: 1 and 101 give RECEIPT, and every other value
 * gives OTHER.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public static class BonArtZuBelegartWandler
    {
        public static string Wandel(int bonart)
        {
            switch (bonart)
            {
            case 1:
            case 101:
                return ProcessType.RECEIPT;

            default:
                return ProcessType.OTHER;
            }
        }
    }
}
