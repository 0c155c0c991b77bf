/*
 * Process-wide message text lookup shared by all callers through one static instance.
 */
namespace ElvoNex.Resourcen
{
	public static class StaticsResourcen
	{
		public static IWinWaResourcenManager Resourcen { get; } = new WinWaResourcenManager();
	}
}
