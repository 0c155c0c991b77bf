/*
 * Answers queries on Kabs records of one client, branch and till for a quarterly backup: which id
 * starts the backup and which id closes the last finished quarter. The type codes to filter on
 * come from the injected IKabsTypErsteller, the filters are built here, and the mapper runs the
 * queries. From each result the highest kabs_id is taken. The public methods without private
 * helpers pass straight to the mapper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KabsImplementation : ImplementationenBasis<Kabs, IKabsMapper>, IKabsService
    {
        #region Felder

            /// <summary>
            /// Turns a cut-off date into the kabs_typ codes that the start and quarter-end filters
            /// compare against.
            /// </summary>
            private readonly IKabsTypErsteller _KabsTypErsteller;

        #endregion

        #region Konstruktoren

            /// <summary>
            /// Builds the concrete mapper and type creator; the other constructors accept them from
            /// outside.
            /// </summary>
            public KabsImplementation() : 
                this(
                    new KabsMapper(),
                    new KabsTypErsteller()
                    )
            {
            }

            public KabsImplementation(
                IKabsMapper mapper,
                IKabsTypErsteller kabsTypErsteller)
                : base(mapper)
            {
                _KabsTypErsteller = kabsTypErsteller;
            }

            public KabsImplementation(
                IKabsMapper mapper, 
                IDbSessionFactory sessionFactory,
                IKabsTypErsteller kabsTypErsteller)
                : base(mapper, sessionFactory)
            {
                _KabsTypErsteller = kabsTypErsteller;
            }

        #endregion

        #region IKabsService
        public FehlerObjekt AktualisiereKennzeichenFuerQuartalssicherung(ServerParameter serverParameter, byte mandant, string kennzeichen)
        {
            return Mapper.AktualisiereKennzeichenFuerQuartalssicherung(serverParameter, mandant, kennzeichen);
        }

        public string ErmittleDezimaltrennzeichen(ServerParameter serverParameter, byte mandant)
        {
            return Mapper.ErmittleDezimaltrennzeichen(serverParameter, mandant);
        }

        public ObservableCollection<Kabs> HoleAlleFuerFilterMitVerkaufsdaten(ServerParameter parameter, IList<Filterkriterium> filter)
        {
            return Mapper.HoleAlleFuerFilterMitVerkaufsdaten(parameter, filter);
        }

        /// <summary>
        /// Highest id among the matching start records created on or before datumBis, or null when
        /// none exists.
        /// </summary>
        public int? ErmittleIdFuerStartQuartalssicherung(ServerParameter serverParameter, byte mandant, int keyFili, byte kasse, DateTime datumBis)
        {
            return _ErmittleIdFuerStartQuartalssicherung(serverParameter, mandant, keyFili, kasse, datumBis);
        }

        /// <summary>
        /// Finds the highest id whose type is at most the last quarter-end code before datumBis,
        /// then looks at the record with the next id. If that record exists and its type starts
        /// with "J", its id is returned instead. Example: the query gives 41 and record 42 has a
        /// type starting with "J", so 42 is returned. If record 42 is missing or of another type,
        /// 41 is returned. The result is null only when the first query finds nothing.
        /// </summary>
        public int? ErmittleIdFuerQuartalsende(ServerParameter serverParameter, byte mandant, int keyFili, byte kasse, DateTime datumBis)
        {
            int? quartalsEndId = _ErmittleIdFuerQuartalsende(serverParameter, mandant, keyFili, kasse, datumBis);
            if (!quartalsEndId.HasValue)
            {
                return null;
            }

            Kabs szSignatur = _ErmittleSignaturFuer(serverParameter, mandant, keyFili, kasse, quartalsEndId.Value + 1);

            if (szSignatur == null)
            {
                return quartalsEndId;
            }

            if (!_IstJahresbeleg(szSignatur))
            {
                return quartalsEndId;
            }

            return szSignatur.kabs_id;
        }

        private int? _ErmittleIdFuerStartQuartalssicherung(ServerParameter serverParameter, byte mandant, int keyFili, byte kasse, DateTime datumBis)
        {
            IList<Filterkriterium> filter =
                _ErstelleFilterFuerStartQuartalssicherung(mandant, keyFili, kasse, datumBis);

            return _ErmittleIdFuerFilter(serverParameter, filter);
        }

        /// <summary>
        /// With the default type creator the type is always "ST", whatever the date; datumBis only
        /// bounds kabs_anlagedatum.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilterFuerStartQuartalssicherung(byte mandant, int keyFili, byte kasse, DateTime datumBis)
        {
            var typ = _KabsTypErsteller.ErstelleTypStartQuartalssicherungFuer(datumBis);
            IList<Filterkriterium> filter = _ErstelleStandardKabsFilterFuer(mandant, keyFili, kasse);
            filter.Add(
                Filterkriterium.FilterkriteriumFuer<Kabs>(
                    Filtertyp.Keiner,
                    Operator.Gleich,
                    k => k.kabs_typ,
                    typ));
            filter.Add(
                Filterkriterium.FilterkriteriumFuer<Kabs>(
                    Filtertyp.Keiner,
                    Operator.KleinerGleich,
                    k => k.kabs_anlagedatum,
                    datumBis));
            return filter;
        }

        private int? _ErmittleIdFuerQuartalsende(ServerParameter serverParameter, byte mandant, int keyFili, byte kasse, DateTime datumBis)
        {
            IList<Filterkriterium> filter =
                _ErstelleFilterFuerQuartalsende(mandant, keyFili, kasse, datumBis);

            return _ErmittleIdFuerFilter(serverParameter, filter);
        }

        /// <summary>
        /// Unlike the start filter, this sets no date bound: only the type is compared, with the
        /// less-or-equal operator, against the code of the last finished quarter.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilterFuerQuartalsende(byte mandant, int keyFili, byte kasse, DateTime datumBis)
        {
            var typ = _KabsTypErsteller.ErstelleTypLetztesQuartalsendeFuer(datumBis);
            IList<Filterkriterium> filter = _ErstelleStandardKabsFilterFuer(mandant, keyFili, kasse);
            filter.Add(
                Filterkriterium.FilterkriteriumFuer<Kabs>(
                    Filtertyp.Keiner,
                    Operator.KleinerGleich,
                    k => k.kabs_typ,
                    typ));
            return filter;
        }

        /// <summary>
        /// Exact lookup by id within the same client, branch and till; returns the first hit or
        /// null.
        /// </summary>
        private Kabs _ErmittleSignaturFuer(ServerParameter serverParameter, byte mandant, int keyFili, byte kasse, int id)
        {
            IList<Filterkriterium> filter = _ErstelleStandardKabsFilterFuer(mandant, keyFili, kasse);
            filter.Add(
                Filterkriterium.FilterkriteriumFuer<Kabs>(
                    Filtertyp.Keiner,
                    Operator.Gleich,
                    k => k.kabs_id,
                    id));
            var signaturen =
                Mapper.HoleAlleFuerFilter(serverParameter, filter);
            if (signaturen == null || !signaturen.Any())
            {
                return null;
            }

            return signaturen.First();
        }

        /// <summary>
        /// Year-end records carry types beginning with "J", as produced by KabsTypErsteller.
        /// </summary>
        private static bool _IstJahresbeleg(Kabs kabs)
        {
            return kabs.kabs_typ.StartsWith("J");
        }

        /// <summary>
        /// Returns a new list on each call, so callers can append their own criteria without
        /// affecting other filters.
        /// </summary>
        private IList<Filterkriterium> _ErstelleStandardKabsFilterFuer(byte mandant, int keyFili, byte kasse)
        {
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Kabs>(
                    Filtertyp.Keiner,
                    Operator.Gleich,
                    k => k.kabs_mandant,
                    mandant),
                Filterkriterium.FilterkriteriumFuer<Kabs>(
                    Filtertyp.Keiner,
                    Operator.Gleich,
                    k => k.kabs_key_fili,
                    keyFili),
                Filterkriterium.FilterkriteriumFuer<Kabs>(
                    Filtertyp.Keiner,
                    Operator.Gleich,
                    k => k.kabs_kasse,
                    kasse),
            };
        }

        /// <summary>
        /// Returns null on a null or empty result, otherwise the largest kabs_id, whatever order
        /// the mapper delivers.
        /// </summary>
        private int? _ErmittleIdFuerFilter(
            ServerParameter serverParameter, 
            IList<Filterkriterium> filter)
        {
            var signaturen =
                Mapper.HoleAlleFuerFilter(serverParameter, filter);
            if (signaturen == null || !signaturen.Any())
            {
                return null;
            }

            return signaturen.OrderByDescending(x => x.kabs_id).First().kabs_id;
        }
        #endregion
    }
}
