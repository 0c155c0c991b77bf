/*
 * Applies the generic checksum procedure of PruefsummenFuellerBasis to Kajz rows, mirroring the
 * Kajm variant field for field. Creation selects rows of one exact register start that have
 * neither kajz_vergleich nor kajz_pruefsumme yet and fills both. Comparison widens the range to
 * all register starts from _KeyKast onward. Deviations are flagged on the row and saved through
 * the typed KajzImplementation.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Kasse
{
    public class KajzPruefsummenFueller : PruefsummenFuellerBasis<Kajz>, ITagesabschlussPruefsummenFueller
    {
        /// <summary>
        /// Builds its own KajzImplementation and leaves the remaining dependencies to the base
        /// class.
        /// </summary>
        public KajzPruefsummenFueller() : base(new KajzImplementation())
        {
        }

        public KajzPruefsummenFueller(IImplementation<Kajz> service, IHashErzeuger hashErzeuger, IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiberDatei) : base(service, hashErzeuger, memoryZipper, logSchreiberDatei)
        {
        }

        protected override string _ErmittlePruefsumme(Kajz pos)
        {
            return pos.kajz_pruefsumme;
        }

        protected override string _ErmittleVergleich(Kajz pos)
        {
            return pos.kajz_vergleich;
        }

        protected override bool _ErmittleAbweichung(Kajz pos)
        {
            return pos.kajz_abweichung;
        }

        /// <summary>
        /// Kajz answers true for the base class's missing-data case during creation.
        /// </summary>
        protected override bool _RueckgabewertFuerFehlendeDatenBeiPruefsummenerstellung()
        {
            return true;
        }

        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung()
        {
            // Matches only rows of this exact register start whose vergleich, read through a SQL
            // convert expression, and pruefsumme are both empty.
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kajz>(Operator.Gleich, k => k.kajz_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kajz>(Operator.Gleich, k => k.kajz_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kajz>(Operator.Gleich, k => k.kajz_kasse, _Kasse),
                Filterkriterium.FilterkriteriumFuer<Kajz>(Operator.Gleich, k => k.kajz_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer(Operator.Gleich, "convert(varchar(100), kajz_vergleich)", string.Empty),
                Filterkriterium.FilterkriteriumFuer<Kajz>(Operator.Gleich, k => k.kajz_pruefsumme, string.Empty)
            };
        }

        protected override void _TragePruefsummeEin(Kajz pos)
        {
            // Resets the deviation mark first, then writes pruefsumme before vergleich, and sets
            // the status last.
            pos.kajz_abweichung = false;
            pos.kajz_pruefsumme = _ErstellePruefsummeAus(pos);
            pos.kajz_vergleich = _ErstelleVergleichAus(pos);
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        protected override FehlerObjekt _SpeicherePruefsummen(IList<Kajz> liste)
        {
            // The downcast only works when the service is a KajzImplementation, otherwise an
            // InvalidCastException is thrown.
            return ((KajzImplementation) _Service).SpeicherePruefsummen(new ServerParameter(), liste);
        }

        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich()
        {
            // Register start is compared with GroesserGleich, so every later register start is
            // included as well.
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kajz>(Operator.Gleich, k => k.kajz_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kajz>(Operator.Gleich, k => k.kajz_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kajz>(Operator.Gleich, k => k.kajz_kasse, _Kasse),
                Filterkriterium.FilterkriteriumFuer<Kajz>(Operator.GroesserGleich, k => k.kajz_key_kast, _KeyKast)
            };
        }

        protected override void _TrageAbweichungEin(Kajz pos)
        {
            // Flags the deviation without altering the stored checksum values.
            pos.kajz_abweichung = true;
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        protected override FehlerObjekt _SpeichereAbweichungen(IList<Kajz> abweichungen)
        {
            // Same cast requirement as when saving checksums.
            return ((KajzImplementation) _Service).SpeichereAbweichungen(new ServerParameter(), abweichungen);
        }
    }
}
