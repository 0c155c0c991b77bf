/*
 * Points the shared payment parameter builder at dbo.SWR_Insert_klbz, with every parameter name
 * prefixed "@klbz_"; the parameterless constructor supplies a new AbfragenAusfuehrer.
 */
using ElvoNex.Datenzugriff;

namespace ElvoNex.Kasse
{
    public class SpAusfuehrerKassenbonInsertKlbz: SpAusfuehrerKassenbonZahlungenBasis
    {
        public SpAusfuehrerKassenbonInsertKlbz(): base(new AbfragenAusfuehrer())
        {
        }

        public SpAusfuehrerKassenbonInsertKlbz(IAbfragenAusfuehrer ausfuehrer): base(ausfuehrer)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Insert_klbz";
            Kuerzel = "klbz";
        }
    }
}
