/*
 * Voucher status values; Unbekannt comes first, so it is the enum's default value of zero.
 */
namespace GlobaleDefinitionen
{
    public enum StatusGutscheinEnum
    {
        Unbekannt,
        Frei,
        Offen,
        Eingeloest,
        Gesperrt
    }
}
