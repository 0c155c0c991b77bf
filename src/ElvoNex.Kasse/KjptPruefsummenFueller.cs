/*
 * Supplies the Kjpt-specific parts of the checksum workflow in PruefsummenFuellerBasis: field
 * accessors, record filters and save calls through KjptImplementation. A narrow filter picks out
 * the positions of one bon when checksums are written. A wider filter covers that bon and later
 * ones of the same till when stored values are compared. When data is missing during checksum
 * creation, it reports true to the base.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Kasse
{
    /// <summary>
    /// Diese Klasse berechnet mit der Server-Implementation von Kjpt die Prüfsummen für Kjpt
    /// </summary>
    public class KjptPruefsummenFueller : PruefsummenFuellerBasis<Kjpt>, IBonPruefsummenFueller
    {
        public KjptPruefsummenFueller()
            : base(new KjptImplementation())
        {
        }

        /// <summary>
        /// Both save methods cast _Service to KjptImplementation, so a service of any other
        /// IImplementation&lt;Kjpt&gt; type passed here makes them throw InvalidCastException.
        /// </summary>
        public KjptPruefsummenFueller(IImplementation<Kjpt> service, IHashErzeuger hashErzeuger, IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiberDatei)
            : base(service, hashErzeuger, memoryZipper, logSchreiberDatei)
        {
        }

        protected override string _ErmittlePruefsumme(Kjpt pos)
        {
            return pos.kjpt_pruefsumme;
        }

        protected override string _ErmittleVergleich(Kjpt pos)
        {
            return pos.kjpt_vergleich;
        }

        protected override bool _ErmittleAbweichung(Kjpt pos)
        {
            return pos.kjpt_abweichung;
        }

        /// <summary>
        /// Beim Ermitteln der Pruefsumme für Kjpt der Kasse muss fehlendes Pdfpmt einfach ignoriert werden, da die alten Bons keine Prüfsumme brauchen, und keine PDFPMT haben
        /// </summary>
        protected override bool _RueckgabewertFuerFehlendeDatenBeiPruefsummenerstellung()
        {
            // Returning true lets checksum creation continue for positions whose data is missing
            // instead of reporting a failure.
            return true;
        }

        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung()
        {
            // Equality on client, branch, till, key_kast and lfdnr, all joined with Und, limits
            // the result to the positions of exactly one bon.
            return new List<Filterkriterium>() {
                Filterkriterium.FilterkriteriumFuer<Kjpt>(Filtertyp.Und, Operator.Gleich, k => k.kjpt_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kjpt>(Filtertyp.Und, Operator.Gleich, k => k.kjpt_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kjpt>(Filtertyp.Und, Operator.Gleich, k => k.kjpt_kasse, _Kasse),
                Filterkriterium.FilterkriteriumFuer<Kjpt>(Filtertyp.Und, Operator.Gleich, k => k.kjpt_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer<Kjpt>(Filtertyp.Und, Operator.Gleich, k => k.kjpt_lfdnr, _BonNr)
            };
        }

        protected override void _TragePruefsummeEin(Kjpt pos)
        {
            // The flag is reset before the new values are computed, so a position that
            // _TrageAbweichungEin marked earlier is no longer marked once it is rewritten here.
            pos.kjpt_abweichung = false;
            pos.kjpt_pruefsumme = _ErstellePruefsummeAus(pos);
            pos.kjpt_vergleich = _ErstelleVergleichAus(pos);
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        protected override FehlerObjekt _SpeicherePruefsummen(IList<Kjpt> liste)
        {
            // Each call builds a new ServerParameter instead of taking one from the caller.
            return ((KjptImplementation)_Service).SpeicherePruefsummen(new ServerParameter(), liste);
        }

        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich()
        {
            // Innermost group joined with Und: key_kast at least _KeyKast and lfdnr at least
            // _BonNr.
            List<Filterkriterium> unterFilterkriterium2 = new List<Filterkriterium>() {
                Filterkriterium.FilterkriteriumFuer<Kjpt>(Filtertyp.Und, Operator.GroesserGleich, k => k.kjpt_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer<Kjpt>(Filtertyp.Und, Operator.GroesserGleich, k => k.kjpt_lfdnr, _BonNr)
            };

            // Two alternatives joined with Oder: key_kast at least _KeyKast, or the inner group.
            List<Filterkriterium> unterFilterkriterium1 = new List<Filterkriterium>() {
                Filterkriterium.FilterkriteriumFuer<Kjpt>(Filtertyp.Oder, Operator.GroesserGleich, k => k.kjpt_key_kast, _KeyKast),
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Oder,
                    Operator = Operator.Gleich,
                    FilterListe = unterFilterkriterium2
                }
            };

            // The fixed client, branch and till are combined with Und with the alternatives above,
            // so records from the current key_kast onward are read for comparison.
            return new List<Filterkriterium>() {
                Filterkriterium.FilterkriteriumFuer<Kjpt>(Filtertyp.Und, Operator.Gleich, k => k.kjpt_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kjpt>(Filtertyp.Und, Operator.Gleich, k => k.kjpt_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kjpt>(Filtertyp.Und, Operator.Gleich, k => k.kjpt_kasse, _Kasse),
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Und,
                    Operator = Operator.Gleich,
                    FilterListe = unterFilterkriterium1
                }
            };
        }

        protected override void _TrageAbweichungEin(Kjpt pos)
        {
            // Only the flag and the status are set; the existing checksum and comparison value are
            // left as stored.
            pos.kjpt_abweichung = true;
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        protected override FehlerObjekt _SpeichereAbweichungen(IList<Kjpt> abweichungen)
        {
            return ((KjptImplementation)_Service).SpeichereAbweichungen(new ServerParameter(), abweichungen);
        }
    }
}
