/*
 * Fills and checks checksums for Kjkz payment records through the overridable hooks of
 * PruefsummenFuellerBasis<Kjkz>. Getters expose the stored checksum, comparison value and
 * deviation flag. Two methods build the filters for creating and for comparing checksums. Setters
 * write new values or a deviation mark, and two save methods pass lists to the Kjkz service. All
 * filter values come from inherited fields that are read when the filters are built.
 */
namespace ElvoNex.Kasse
{
    using GlobaleDefinitionen;
    using System.Collections.Generic;

    public class KjkzPruefsummenFueller : PruefsummenFuellerBasis<Kjkz>, IBonPruefsummenFueller
    {
        /// <summary>
        /// Supplies only a new KjkzImplementation, so the hash, zip and log collaborators are left
        /// to the base constructor that takes the service alone.
        /// </summary>
        public KjkzPruefsummenFueller() : base(new global::Implementationen.KjkzImplementation())
        {
        }

        public KjkzPruefsummenFueller(IImplementation<Kjkz> service, global::Implementationen.IHashErzeuger hashErzeuger, global::Implementationen.IMemoryZipper memoryZipper, ILogSchreiberDatei logSchreiberDatei) : base(service, hashErzeuger, memoryZipper, logSchreiberDatei)
        {
        }

        protected override string _ErmittlePruefsumme(Kjkz pos)
        {
            return pos.kjkz_pruefsumme;
        }

        protected override string _ErmittleVergleich(Kjkz pos)
        {
            return pos.kjkz_vergleich;
        }

        protected override bool _ErmittleAbweichung(Kjkz pos)
        {
            return pos.kjkz_abweichung;
        }

        /// <summary>
        /// Narrows the records to one receipt by requiring equality on mandant, branch, till,
        /// kjkz_key_kast and kjkz_lfdnr against _BonNr.
        /// </summary>
        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenerstellung()
        {
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjkz>(Filtertyp.Und, Operator.Gleich, k=> k.kjkz_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kjkz>(Filtertyp.Und, Operator.Gleich, k=> k.kjkz_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kjkz>(Filtertyp.Und, Operator.Gleich, k=> k.kjkz_kasse, _Kasse),
                Filterkriterium.FilterkriteriumFuer<Kjkz>(Filtertyp.Und, Operator.Gleich, k=> k.kjkz_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer<Kjkz>(Filtertyp.Und, Operator.Gleich, k=> k.kjkz_lfdnr, _BonNr)
            };
        }

        /// <summary>
        /// Resetting kjkz_abweichung first means that recomputing a record removes any earlier
        /// deviation mark. GeaendertProgramm marks it as changed by the program.
        /// </summary>
        protected override void _TragePruefsummeEin(Kjkz pos)
        {
            pos.kjkz_abweichung = false;
            pos.kjkz_pruefsumme = _ErstellePruefsummeAus(pos);
            pos.kjkz_vergleich = _ErstelleVergleichAus(pos);
            pos.Status = ElementStatus.GeaendertProgramm;
        }

        /// <summary>
        /// Casts _Service to KjkzImplementation, so any injected service must be of that type, or
        /// InvalidCastException is thrown. Each call passes a new, empty ServerParameter.
        /// </summary>
        protected override FehlerObjekt _SpeicherePruefsummen(IList<Kjkz> liste)
        {
            return ((global::Implementationen.KjkzImplementation)_Service).SpeicherePruefsummen(new ServerParameter(), liste);
        }

        /// <summary>
        /// Combines equality on mandant, branch and till with a nested Und entry. Its FilterListe
        /// holds two Oder entries: a lower bound on kjkz_key_kast, and filterAbBon, which bounds
        /// both kjkz_key_kast and kjkz_lfdnr from below with _KeyKast and _BonNr.
        /// </summary>
        protected override IList<Filterkriterium> _ErmittleFilterFuerPruefsummenvergleich()
        {
            var filterAbBon = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjkz>(Filtertyp.Und, Operator.GroesserGleich, k=> k.kjkz_key_kast, _KeyKast),
                Filterkriterium.FilterkriteriumFuer<Kjkz>(Filtertyp.Und, Operator.GroesserGleich, k=> k.kjkz_lfdnr, _BonNr)
            };
            var filterKassenabschluss = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjkz>(Filtertyp.Oder, Operator.GroesserGleich, k=> k.kjkz_key_kast, _KeyKast),
                new Filterkriterium { Filtertyp = Filtertyp.Oder, Operator = Operator.Gleich, FilterListe = filterAbBon }
            };
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kjkz>(Filtertyp.Und, Operator.Gleich, k=> k.kjkz_mandant, _Mandant),
                Filterkriterium.FilterkriteriumFuer<Kjkz>(Filtertyp.Und, Operator.Gleich, k=> k.kjkz_key_fili, _KeyFili),
                Filterkriterium.FilterkriteriumFuer<Kjkz>(Filtertyp.Und, Operator.Gleich, k=> k.kjkz_kasse, _Kasse),
                new Filterkriterium { Filtertyp = Filtertyp.Und, Operator = Operator.Gleich, FilterListe = filterKassenabschluss }
            };
        }

        /// <summary>
        /// Only the flag and the status change; the checksum and comparison value are kept.
        /// </summary>
        protected override void _TrageAbweichungEin(Kjkz pos)
        {
            pos.kjkz_abweichung = true;
            pos.Status = ElementStatus.GeaendertProgramm;
        }
        
        /// <summary>
        /// Requires the same concrete service type as _SpeicherePruefsummen.
        /// </summary>
        protected override FehlerObjekt _SpeichereAbweichungen(IList<Kjkz> abweichungen)
        {
            return ((global::Implementationen.KjkzImplementation)_Service).SpeichereAbweichungen(new ServerParameter(), abweichungen);
        }
    }
}
