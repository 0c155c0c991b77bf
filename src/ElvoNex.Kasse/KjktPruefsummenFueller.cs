/*
 * Connects Kjkt records to the generic checksum workflow of PruefsummenFuellerBasis. It names the
 * fields that hold the checksum, the comparison value and the deviation flag, builds the record
 * filters the base needs, and passes results to the service for saving. One filter selects the
 * positions of exactly one bon for checksum creation. The other selects that bon and later ones of
 * the same till for comparison. Both save methods cast the service to KjktImplementation.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Kasse
{
    /// <summary>
    /// Diese Klasse berechnet mit der Server-Implementation von Kjkt die Prüfsummen für Kjkt
    /// </summary>
    public class KjktPruefsummenFueller : PruefsummenFuellerBasis<Kjkt>, IBonPruefsummenFueller
    {
        public KjktPruefsummenFueller()
            : base(new KjktImplementation())
        {
        }

        /// <summary>
        /// The injected service must actually be a KjktImplementation, because
        /// _SpeicherePruefsummen and _SpeichereAbweichungen cast _Service to that type and throw
        /// InvalidCastException for any other IImplementation&lt;Kjkt&gt;.
        /// </summary>
        public KjktPruefsummenFueller(IImplementation<Kjkt> service, IHashErzeuger hashErzeuger, IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiberDatei)
            : base(service, hashErzeuger, memoryZipper, logSchreiberDatei)
        {
        }

        protected override string _ErmittlePruefsumme(Kjkt pos)
        {
            return pos.kjkt_pruefsumme;
        }

        protected override string _ErmittleVergleich(Kjkt pos)
        {
            return pos.kjkt_vergleich;
        }

        protected override bool _ErmittleAbweichung(Kjkt pos)
        {
            return pos.kjkt_abweichung;
        }

        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung()
        {
            // All five conditions are equality tests joined with Und, so only the positions of one
            // bon match: same client, branch, till, key_kast and lfdnr.
            return new List<Filterkriterium>() {
                Filterkriterium.FilterkriteriumFuer<Kjkt>(Filtertyp.Und, Operator.Gleich, k => k.kjkt_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kjkt>(Filtertyp.Und, Operator.Gleich, k => k.kjkt_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kjkt>(Filtertyp.Und, Operator.Gleich, k => k.kjkt_kasse, _Kasse),
                Filterkriterium.FilterkriteriumFuer<Kjkt>(Filtertyp.Und, Operator.Gleich, k => k.kjkt_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer<Kjkt>(Filtertyp.Und, Operator.Gleich, k => k.kjkt_lfdnr, _BonNr)
            };
        }

        protected override void _TragePruefsummeEin(Kjkt pos)
        {
            // Clearing the flag first means a record marked earlier by _TrageAbweichungEin loses
            // that mark as soon as its checksum and comparison value are rebuilt.
            pos.kjkt_abweichung = false;
            pos.kjkt_pruefsumme = _ErstellePruefsummeAus(pos);
            pos.kjkt_vergleich = _ErstelleVergleichAus(pos);
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        protected override FehlerObjekt _SpeicherePruefsummen(IList<Kjkt> liste)
        {
            // A new ServerParameter is created for every save, so nothing from the caller is
            // passed through to the server call.
            return ((KjktImplementation)_Service).SpeicherePruefsummen(new ServerParameter(), liste);
        }

        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich()
        {
            // Inner group joined with Und: key_kast and lfdnr must both be at least the current
            // values.
            List<Filterkriterium> unterFilterkriterium2 = new List<Filterkriterium>() {
                Filterkriterium.FilterkriteriumFuer<Kjkt>(Filtertyp.Und, Operator.GroesserGleich, k => k.kjkt_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer<Kjkt>(Filtertyp.Und, Operator.GroesserGleich, k => k.kjkt_lfdnr, _BonNr)
            };

            // Middle group joined with Oder: key_kast at least _KeyKast, or the inner group above.
            List<Filterkriterium> unterFilterkriterium1 = new List<Filterkriterium>() {
                Filterkriterium.FilterkriteriumFuer<Kjkt>(Filtertyp.Oder, Operator.GroesserGleich, k => k.kjkt_key_kast, _KeyKast),
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Oder,
                    Operator = Operator.Gleich,
                    FilterListe = unterFilterkriterium2
                }
            };

            // Client, branch and till stay fixed, and the middle group is added with Und. The
            // comparison therefore reaches from the current key_kast onward instead of covering a
            // single bon.
            return new List<Filterkriterium>() {
                Filterkriterium.FilterkriteriumFuer<Kjkt>(Filtertyp.Und, Operator.Gleich, k => k.kjkt_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kjkt>(Filtertyp.Und, Operator.Gleich, k => k.kjkt_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kjkt>(Filtertyp.Und, Operator.Gleich, k => k.kjkt_kasse, _Kasse),
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Und,
                    Operator = Operator.Gleich,
                    FilterListe = unterFilterkriterium1
                }
            };
        }

        protected override void _TrageAbweichungEin(Kjkt pos)
        {
            // Only the flag and the status change here; the stored checksum and comparison value
            // stay untouched, so the deviating values remain visible.
            pos.kjkt_abweichung = true;
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        protected override FehlerObjekt _SpeichereAbweichungen(IList<Kjkt> abweichungen)
        {
            return ((KjktImplementation)_Service).SpeichereAbweichungen(new ServerParameter(), abweichungen);
        }
    }
}
