/*
 * Fills and checks checksums for Kjkm records by overriding the hooks of
 * PruefsummenFuellerBasis<Kjkm>. The hooks read the stored checksum, comparison value and
 * deviation flag, build the filters that select records, write new values or a deviation mark into
 * a record, and save lists of records through the Kjkm service. The filters read the inherited
 * fields _Mandant, _KeyFili, _Kasse, _KeyKast and _BonNr when they are built, so they use whatever
 * values those fields hold at that moment.
 */
namespace ElvoNex.Kasse
{
    using GlobaleDefinitionen;
    using System.Collections.Generic;

    public class KjkmPruefsummenFueller : PruefsummenFuellerBasis<Kjkm>, IBonPruefsummenFueller
    {
        /// <summary>
        /// Passes only a new KjkmImplementation as the service, so the hash, zip and log
        /// collaborators come from the base constructor that takes the service alone.
        /// </summary>
        public KjkmPruefsummenFueller() : base(new global::Implementationen.KjkmImplementation())
        {
        }

        public KjkmPruefsummenFueller(IImplementation<Kjkm> service, global::Implementationen.IHashErzeuger hashErzeuger, global::Implementationen.IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiberDatei) : base(service, hashErzeuger, memoryZipper, logSchreiberDatei)
        {
        }

        protected override string _ErmittlePruefsumme(Kjkm pos)
        {
            return pos.kjkm_pruefsumme;
        }

        protected override string _ErmittleVergleich(Kjkm pos)
        {
            return pos.kjkm_vergleich;
        }

        protected override bool _ErmittleAbweichung(Kjkm pos)
        {
            return pos.kjkm_abweichung;
        }

        /// <summary>
        /// Selects the records of exactly one receipt: all five key columns must equal the
        /// inherited values, and kjkm_lfdnr is compared against _BonNr.
        /// </summary>
        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung()
        {
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjkm>(Filtertyp.Und, Operator.Gleich, k => k.kjkm_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kjkm>(Filtertyp.Und, Operator.Gleich, k=> k.kjkm_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kjkm>(Filtertyp.Und, Operator.Gleich, k=> k.kjkm_kasse, _Kasse),
                Filterkriterium.FilterkriteriumFuer<Kjkm>(Filtertyp.Und, Operator.Gleich, k=> k.kjkm_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer<Kjkm>(Filtertyp.Und, Operator.Gleich, k=> k.kjkm_lfdnr, _BonNr)
            };
        }

        /// <summary>
        /// Clears the deviation flag before storing the new checksum and comparison value, so a
        /// record that gets fresh values never keeps an old deviation mark; Status
        /// GeaendertProgramm flags it as modified by the program.
        /// </summary>
        protected override void _TragePruefsummeEin(Kjkm pos)
        {
            pos.kjkm_abweichung = false;
            pos.kjkm_pruefsumme = _ErstellePruefsummeAus(pos);
            pos.kjkm_vergleich = _ErstelleVergleichAus(pos);
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        /// <summary>
        /// Builds a nested filter. Mandant, branch and till must match, and a further Und entry
        /// carries the list filterKassenabschluss through FilterListe. That list has two Oder
        /// entries: a lower bound on kjkm_key_kast, and the list filterAbBon, which bounds both
        /// kjkm_key_kast and kjkm_lfdnr from below with _KeyKast and _BonNr.
        /// </summary>
        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich()
        {
            var filterAbBon = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjkm>(Filtertyp.Und, Operator.GroesserGleich, k=> k.kjkm_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer<Kjkm>(Filtertyp.Und, Operator.GroesserGleich, k=> k.kjkm_lfdnr, _BonNr)
            };
            var filterKassenabschluss = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjkm>(Filtertyp.Oder, Operator.GroesserGleich, k=> k.kjkm_key_kast, _KeyKast),
                new Filterkriterium { Filtertyp = Filtertyp.Oder, Operator = Operator.Gleich, FilterListe = filterAbBon }
            };
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjkm>(Filtertyp.Und, Operator.Gleich, k=> k.kjkm_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kjkm>(Filtertyp.Und, Operator.Gleich, k=> k.kjkm_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kjkm>(Filtertyp.Und, Operator.Gleich, k=> k.kjkm_kasse, _Kasse),
                new Filterkriterium { Filtertyp = Filtertyp.Und, Operator = Operator.Gleich, FilterListe = filterKassenabschluss }
            };
        }

        /// <summary>
        /// Sets only the flag and the status; the stored checksum and comparison value stay as they
        /// were.
        /// </summary>
        protected override void _TrageAbweichungEin(Kjkm pos)
        {
            pos.kjkm_abweichung = true;
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        /// <summary>
        /// _Service must be a KjkmImplementation, or the cast throws InvalidCastException, and this
        /// also holds for a service injected through the second constructor. Each call passes a
        /// new, empty ServerParameter.
        /// </summary>
        protected override FehlerObjekt _SpeicherePruefsummen(IList<Kjkm> liste)
        {
            return ((global::Implementationen.KjkmImplementation)_Service).SpeicherePruefsummen(new ServerParameter(), liste);
        }

        /// <summary>
        /// Uses the same cast as _SpeicherePruefsummen, so it has the same requirement on the
        /// service type.
        /// </summary>
        protected override FehlerObjekt _SpeichereAbweichungen(IList<Kjkm> abweichungen)
        {
            return ((global::Implementationen.KjkmImplementation)_Service).SpeichereAbweichungen(new ServerParameter(), abweichungen);
        }
    }
}
