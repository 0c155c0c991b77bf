/*
 * Points the shared payment parameter builder at dbo.Sp_ImpKassZahlung, with every parameter name
 * prefixed "@kabz_"; the parameterless constructor supplies a new AbfragenAusfuehrer.
 */
using ElvoNex.Datenzugriff;

namespace ElvoNex.Kasse
{
    public class SpAusfuehrerKassenbonZahlung: SpAusfuehrerKassenbonZahlungenBasis
    {
        public SpAusfuehrerKassenbonZahlung(): base(new AbfragenAusfuehrer())
        {
        }

        public SpAusfuehrerKassenbonZahlung(IAbfragenAusfuehrer ausfuehrer): base(ausfuehrer)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_ImpKassZahlung";
            Kuerzel = "kabz";
        }
    }
}
