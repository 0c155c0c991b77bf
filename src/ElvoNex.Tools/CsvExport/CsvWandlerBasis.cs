/*
 * Base for converters: the public Wandle forwards to the subclass's _Wandle.
 */
namespace ElvoNex.Tools.CsvExport
{
	public abstract class CsvWandlerBasis<TExport, TCsv> : ICsvWandler<TExport, TCsv>
	{
		public TCsv Wandle(TExport export)
		{
			return _Wandle(export);
		}

		protected abstract TCsv _Wandle(TExport export);
	}
}
