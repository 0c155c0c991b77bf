/*
 * Maps rows of dbo.opti to Opti elements sorted by opti_mandant and then opti_pcname. Only the
 * select is defined, so saving new, changed or deleted elements reports a missing statement.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Die globalen Optionen (dbo.opti).
	/// </summary>
	public class OptiMapper : DatenMapper<Opti>, IOptiMapper
	{
		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle = @"SELECT * FROM dbo.opti
<<PlatzhalterWhere>>
ORDER BY opti_mandant, opti_pcname";
		}

		/// <summary>
		/// Each column is read with the type its property expects. Every element starts as
		/// Unveraendert, so Speichere ignores it until its status changes.
		/// </summary>
		public override Opti ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			return new Opti
			{
				opti_mandant = _ErmittleWert<byte>(datensatz, "opti_mandant"),
				opti_option = _ErmittleWert<short>(datensatz, "opti_option"),
				opti_pcname = _ErmittleWert<string>(datensatz, "opti_pcname"),
				opti_wert = _ErmittleWert<string>(datensatz, "opti_wert"),
				Status = ElementStatus.Unveraendert
			};
		}
	}
}
