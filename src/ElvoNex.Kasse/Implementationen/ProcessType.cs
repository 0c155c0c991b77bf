/*
 * Holds three process-type strings as public static fields.
 */
namespace Implementationen
{
    public static class ProcessType
    {
        public static string RECEIPT = "Kassenbeleg-V1";
        public static string ORDER = "Bestellung-V1";
        public static string OTHER = "SonstigerVorgang";
    }
}
