/*
 * Extends the generic Gutr mapper with one query that returns all active discount vouchers as an
 * observable collection.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGutrMapper
        : IDatenMapper<Gutr>
    {
        ObservableCollection<Gutr> HoleAlleAktivenRabattgutscheine(ServerParameter parameter);
    }
}
