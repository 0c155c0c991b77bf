/*
 * Service for Kajs records that forwards saves and queries to the IKajsMapper held by the base
 * class. One filter builder turns export parameters into filters on kajs_key_fili, kajs_kasse and
 * a kajs_erstellung range. The other matches kajs_key_fili, kajs_kasse and kajs_key_kast exactly,
 * to look up kajs_kasse_id, which is then passed through PasseClientIdAn.
 */
using System;
using System.Collections.Generic;
using ElvoNex;
using ElvoNex.Datenzugriff;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System.Linq.Expressions;

namespace Implementationen
{
    public class KajsImplementation : ImplementationenBasis<GlobaleDefinitionen.Kajs, ElvoNex.Datenzugriff.IKajsMapper>, GlobaleDefinitionen.IKajsService
    {
        #region Konstruktoren

        public KajsImplementation()
           : base(new ElvoNex.Datenzugriff.KajsMapper())
        {
        }

        public KajsImplementation(ElvoNex.Datenzugriff.IKajsMapper mapper)
           : base(mapper)
        {
        }

        public KajsImplementation(ElvoNex.Datenzugriff.IKajsMapper mapper,
                                   ElvoNex.Datenzugriff.IDbSessionFactory sessionFactory)
           : base(mapper, sessionFactory)
        {
        }

        #endregion Konstruktoren

        #region Methoden


        /// <summary>
        /// Each record gets its own mapper call, and all returned errors are merged, so processing
        /// continues past a failing record.
        /// </summary>
        public FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, IList<Kajs> abweichungen)
        {
            FehlerObjekt f = new FehlerObjekt();

            foreach (var item in abweichungen)
            {
                f.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, item));
            }

            return f;
        }

				public FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, IList<Kajs> liste)
				{
					return Mapper.SpeicherePruefsummen(serverParameter, liste);
				}

		public int ErmittleKleinstenKassenstart(ServerParameter serverParameter,
                                                IList<Filterkriterium> filterkriterien)
        {
            return Mapper.ErmittleKleinstenKassenstart(serverParameter, filterkriterien);
        }

        /// <summary>
        /// Runs the same mapper query as ErmittleKleinstenKassenstart, but derives the filter list
        /// from the export parameters instead of receiving it.
        /// </summary>
        public int ErmittleKleinstenKassenstartFuerKassenjournal(ServerParameter serverParameter, ExportKassenJournal kassenjournal)
        {
            return Mapper.ErmittleKleinstenKassenstart(serverParameter, _ErstelleFilterAus(kassenjournal));
        }

        private IList<Filterkriterium> _ErstelleFilterAus(ExportKassenJournal parameter)
        {
            var list = new List<Filterkriterium>();

            // A KeyFili of zero or below adds no kajs_key_fili filter, so every value qualifies.
            // KassenNr below is handled the same way.
            if (parameter.KeyFili > 0)
            {
                list.Add(Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.Gleich, k => k.kajs_key_fili, parameter.KeyFili));
            }

            if (parameter.KassenNr > 0)
            {
                list.Add(Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.Gleich, k => k.kajs_kasse, parameter.KassenNr));
            }

            // The date range is half-open: a record created exactly at DatumVon is included, and
            // one created exactly at DatumBis is not. Two ranges that share a boundary therefore
            // never both contain the same record.
            list.Add(Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.GroesserGleich, k => k.kajs_erstellung, parameter.DatumVon));
            list.Add(Filterkriterium.FilterkriteriumFuer<Kajs>(Filtertyp.Und, Operator.KleinerAls, k => k.kajs_erstellung, parameter.DatumBis));

            return list;
        }

        public string ErmittleKassenId(ServerParameter serverParameter, int keyFili, int kasse,
                                       int keyKast)
        {
            try
            {
                var filter = _ErstelleFilterAus(keyFili, kasse, keyKast);
                var liste = Mapper.HoleAlleFuerFilter(serverParameter, filter);

                // If the mapper returns no match or a null list, the method returns an empty
                // string.
                if (liste == null || !liste.Any())
                {
                    return String.Empty;
                }

                // Only the first returned record is used; when several match, which one comes
                // first is up to the mapper.
                var kassenId = liste.First().kajs_kasse_id;

                // A null or empty ID skips the adjustment and is returned unchanged, so the result
                // can be null as well as empty.
                if (!String.IsNullOrEmpty(kassenId))
                {
                    kassenId = kassenId.PasseClientIdAn();
                }

                return kassenId;
            }
            catch (Exception ex)
            {
                // Any exception is logged with the caller's user ID and the tag "IPOS", and then
                // swallowed.
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                return String.Empty;
            }
        }

        /// <summary>
        /// Unlike the export filter, all three values are always filtered on, even when zero, and
        /// the columns are named by string rather than by lambda.
        /// </summary>
        private List<Filterkriterium> _ErstelleFilterAus(int keyFili, int kasse, int keyKast)
        {
            var filterListe = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "kajs_key_fili",
                                                                  keyFili);
            filterListe.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "kajs_kasse",
                                                                  kasse));
            filterListe.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "kajs_key_kast",
                                                                keyKast));
            return filterListe;
        }

        #endregion Methoden
    }
}
