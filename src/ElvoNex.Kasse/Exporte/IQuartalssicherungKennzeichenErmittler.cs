/*
 * Derives the quarterly backup flag string from a Kabs type string.
 */
namespace ElvoNex.Kasse
{
    public interface IQuartalssicherungKennzeichenErmittler
    {
        string ErmittleAus(string kabsTyp);
    }
}
