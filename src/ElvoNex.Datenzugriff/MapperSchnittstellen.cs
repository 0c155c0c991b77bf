/*
 * Declares empty interfaces that each fix the element type of IDatenMapper. A mapper can then be
 * requested through a type-specific interface, which adds no members of its own. The interfaces
 * differ only in their element type argument.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public interface IKabzMapper : IDatenMapper<Kabz>
	{
	}

	public interface IKastMapper : IDatenMapper<Kast>
	{
	}

	public interface IKautMapper : IDatenMapper<Kaut>
	{
	}

	public interface IKdepMapper : IDatenMapper<Kdep>
	{
	}

	public interface IKpfmMapper : IDatenMapper<Kpfm>
	{
	}

	public interface IKabkMapper : IDatenMapper<Kabk>
	{
	}

	public interface IKabpMapper : IDatenMapper<Kabp>
	{
	}

	public interface IKaluMapper : IDatenMapper<Kalu>
	{
	}

	public interface IKalvMapper : IDatenMapper<Kalv>
	{
	}

	public interface IKalwMapper : IDatenMapper<Kalw>
	{
	}

	public interface IKasbMapper : IDatenMapper<Kasb>
	{
	}

	public interface IDruoMapper : IDatenMapper<Druo>
	{
	}

	public interface IOptikMapper : IDatenMapper<Optik>
	{
	}

	public interface IExportKassenJournalMapper : IDatenMapper<ExportKassenJournal>
	{
	}

	/// <summary>
	/// OptiMapper implements this interface.
	/// </summary>
	public interface IOptiMapper : IDatenMapper<Opti>
	{
	}

	/// <summary>
	/// FiliMapper implements this interface.
	/// </summary>
	public interface IFiliMapper : IDatenMapper<Fili>
	{
	}
}
