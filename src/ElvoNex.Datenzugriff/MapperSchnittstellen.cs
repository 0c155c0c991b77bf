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
}
