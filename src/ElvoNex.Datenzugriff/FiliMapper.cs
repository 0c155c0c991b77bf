/*
 * Maps rows of dbo.fili to Fili elements ordered by fili_key_fili, with filter conditions going
 * into the WHERE placeholder. Only the select is defined, so saving a new, changed or deleted
 * element reports a missing statement.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Die Filialen (dbo.fili).
	/// </summary>
	public class FiliMapper : DatenMapper<Fili>, IFiliMapper
	{
		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle = @"SELECT * FROM dbo.fili
<<PlatzhalterWhere>>
ORDER BY fili_key_fili";
		}

		/// <summary>
		/// Every element starts as Unveraendert, so Speichere skips it until its status changes.
		/// </summary>
		public override Fili ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			return new Fili
			{
				fili_key_fili = _ErmittleWert<int>(datensatz, "fili_key_fili"),
				fili_fili = _ErmittleWert<decimal>(datensatz, "fili_fili"),
				Status = ElementStatus.Unveraendert
			};
		}
	}
}
