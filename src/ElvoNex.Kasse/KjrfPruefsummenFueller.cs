/*
 * Applies the generic checksum procedure of PruefsummenFuellerBasis to Kjrf rows, and unlike the
 * day-closing fillers it serves the receipt composite through IBonPruefsummenFueller. Creation
 * picks the rows of one receipt by register start and kjrf_lfdnr equal to the inherited _BonNr,
 * and it does not look at whether checksum fields are empty. Comparison uses a nested filter tree
 * built from GroesserGleich conditions on register start and receipt number. Stamping, flagging
 * and saving follow the same field pattern as the other table fillers.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Kasse
{
    public class KjrfPruefsummenFueller : PruefsummenFuellerBasis<Kjrf>, IBonPruefsummenFueller
    {
        /// <summary>
        /// Creates its own KjrfImplementation, and the base class supplies the hasher, zipper and
        /// log writer.
        /// </summary>
        public KjrfPruefsummenFueller() : base(new KjrfImplementation())
        {
        }

        public KjrfPruefsummenFueller(IImplementation<Kjrf> service, IHashErzeuger hashErzeuger, IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiberDatei) : base(service, hashErzeuger, memoryZipper, logSchreiberDatei)
        {
        }

        protected override string _ErmittlePruefsumme(Kjrf pos)
        {
            return pos.kjrf_pruefsumme;
        }

        protected override string _ErmittleVergleich(Kjrf pos)
        {
            return pos.kjrf_vergleich;
        }

        protected override bool _ErmittleAbweichung(Kjrf pos)
        {
            return pos.kjrf_abweichung;
        }

        /// <summary>
        /// Kjrf answers true for the base class's missing-data case during creation.
        /// </summary>
        protected override bool _RueckgabewertFuerFehlendeDatenBeiPruefsummenerstellung()
        {
            return true;
        }

        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung()
        {
            // The receipt is identified by kjrf_lfdnr equal to _BonNr; rows that already carry a
            // checksum are selected again and restamped.
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjrf>(Operator.Gleich, k => k.kjrf_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kjrf>(Operator.Gleich, k => k.kjrf_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kjrf>(Operator.Gleich, k => k.kjrf_kasse, _Kasse),
                Filterkriterium.FilterkriteriumFuer<Kjrf>(Operator.Gleich, k => k.kjrf_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer<Kjrf>(Operator.Gleich, k => k.kjrf_lfdnr, _BonNr)
            };
        }

        protected override void _TragePruefsummeEin(Kjrf pos)
        {
            // Clears the deviation mark, then writes pruefsumme and vergleich in that order, and
            // finally marks the row as changed by the program.
            pos.kjrf_abweichung = false;
            pos.kjrf_pruefsumme = _ErstellePruefsummeAus(pos);
            pos.kjrf_vergleich = _ErstelleVergleichAus(pos);
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        protected override FehlerObjekt _SpeicherePruefsummen(IList<Kjrf> liste)
        {
            // _Service must really be a KjrfImplementation, because the downcast throws otherwise.
            return ((KjrfImplementation) _Service).SpeicherePruefsummen(new ServerParameter(), liste);
        }

        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich()
        {
            // Inner group: both conditions use GroesserGleich, one on register start and one on
            // receipt number, and their Filtertyp is left at its default.
            var filterFuerKAST = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjrf>(Operator.GroesserGleich, k => k.kjrf_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer<Kjrf>(Operator.GroesserGleich, k => k.kjrf_lfdnr, _BonNr)
            };
            // Middle group: a register start condition and the inner group, each with
            // Filtertyp.Oder. Example: with _KeyKast "5" and _BonNr "12" it holds key_kast >= "5"
            // and the subgroup key_kast >= "5" with lfdnr >= "12".
            var filterFuerOderVerknuepfung = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjrf>(Filtertyp.Oder, Operator.GroesserGleich, k => k.kjrf_key_kast, _KeyKast),
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Oder,
                    Operator = Operator.Gleich,
                    FilterListe = filterFuerKAST
                }
            };
            // Top level: exact tenant, branch and register, plus the middle group attached with
            // Filtertyp.Und.
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjrf>(Operator.Gleich, k => k.kjrf_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kjrf>(Operator.Gleich, k => k.kjrf_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kjrf>(Operator.Gleich, k => k.kjrf_kasse, _Kasse),
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Und,
                    Operator = Operator.Gleich,
                    FilterListe = filterFuerOderVerknuepfung
                }
            };
        }

        protected override void _TrageAbweichungEin(Kjrf pos)
        {
            // Sets only the flag and the status, and the checksum fields keep their values.
            pos.kjrf_abweichung = true;
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        protected override FehlerObjekt _SpeichereAbweichungen(IList<Kjrf> abweichungen)
        {
            // The cast to KjrfImplementation is required here as well.
            return ((KjrfImplementation) _Service).SpeichereAbweichungen(new ServerParameter(), abweichungen);
        }
    }
}
