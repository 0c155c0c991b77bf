/*
 * Adapts the generic checksum procedure in PruefsummenFuellerBasis to Kajm rows. It supplies field
 * accessors, the row filters for creating and for comparing checksums, and typed save calls. For
 * creation it selects rows of exactly one register start whose kajm_vergleich and kajm_pruefsumme
 * are still empty, then stamps them. For comparison it selects every row from that register start
 * onward and can flag deviations.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Kasse
{
    public class KajmPruefsummenFueller : PruefsummenFuellerBasis<Kajm>, ITagesabschlussPruefsummenFueller
    {
        /// <summary>
        /// Only the service is given here; the other dependencies are left to the base constructor.
        /// </summary>
        public KajmPruefsummenFueller() : base(new KajmImplementation())
        {
        }

        public KajmPruefsummenFueller(IImplementation<Kajm> service, IHashErzeuger hashErzeuger, IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiberDatei) : base(service, hashErzeuger, memoryZipper, logSchreiberDatei)
        {
        }

        protected override string _ErmittlePruefsumme(Kajm pos)
        {
            return pos.kajm_pruefsumme;
        }

        protected override string _ErmittleVergleich(Kajm pos)
        {
            return pos.kajm_vergleich;
        }

        protected override bool _ErmittleAbweichung(Kajm pos)
        {
            return pos.kajm_abweichung;
        }

        /// <summary>
        /// For Kajm the base class's missing-data case during checksum creation is answered with
        /// true.
        /// </summary>
        protected override bool _RueckgabewertFuerFehlendeDatenBeiPruefsummenerstellung()
        {
            return true;
        }

        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung()
        {
            // The vergleich condition is a raw SQL expression compared after convert to
            // varchar(100), so renaming that column means editing this string by hand.
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kajm>(Operator.Gleich, k => k.kajm_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kajm>(Operator.Gleich, k => k.kajm_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kajm>(Operator.Gleich, k => k.kajm_kasse, _Kasse),
                Filterkriterium.FilterkriteriumFuer<Kajm>(Operator.Gleich, k => k.kajm_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer(Operator.Gleich, "convert(varchar(100), kajm_vergleich)", string.Empty),
                Filterkriterium.FilterkriteriumFuer<Kajm>(Operator.Gleich, k => k.kajm_pruefsumme, string.Empty)
            };
        }

        protected override void _TragePruefsummeEin(Kajm pos)
        {
            // The abweichung flag is cleared before new values are written, so a stamped row never
            // keeps an old deviation mark.
            pos.kajm_abweichung = false;
            pos.kajm_pruefsumme = _ErstellePruefsummeAus(pos);
            pos.kajm_vergleich = _ErstelleVergleichAus(pos);
            // Marks the row as changed by the program, after all three fields are set.
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        protected override FehlerObjekt _SpeicherePruefsummen(IList<Kajm> liste)
        {
            // The cast requires _Service to be a KajmImplementation; any other
            // IImplementation<Kajm> passed in throws InvalidCastException here.
            return ((KajmImplementation) _Service).SpeicherePruefsummen(new ServerParameter(), liste);
        }

        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich()
        {
            // Uses GroesserGleich on kajm_key_kast and does not test for empty fields, so later
            // register starts and already stamped rows are included.
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kajm>(Operator.Gleich, k => k.kajm_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kajm>(Operator.Gleich, k => k.kajm_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kajm>(Operator.Gleich, k => k.kajm_kasse, _Kasse),
                Filterkriterium.FilterkriteriumFuer<Kajm>(Operator.GroesserGleich, k => k.kajm_key_kast, _KeyKast)
            };
        }

        protected override void _TrageAbweichungEin(Kajm pos)
        {
            // Only the flag and status change; the stored checksum and vergleich stay untouched.
            pos.kajm_abweichung = true;
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        protected override FehlerObjekt _SpeichereAbweichungen(IList<Kajm> abweichungen)
        {
            return ((KajmImplementation) _Service).SpeichereAbweichungen(new ServerParameter(), abweichungen);
        }
    }
}
