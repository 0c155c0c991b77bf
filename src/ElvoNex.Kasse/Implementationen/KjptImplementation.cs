/*
 * Service layer for Kjpt over the IKjptMapper from ImplementationenBasis, with constructors that
 * either create a KjptMapper or accept one. The two reads return an int and use -1 both for
 * "nothing found" and for "failed". Each read logs any exception with the caller's UserId before
 * returning -1. The writes have no guard, so mapper exceptions reach the caller.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KjptImplementation
        : ImplementationenBasis<Kjpt, IKjptMapper>, IKjptService
    {
        public KjptImplementation()
            : base(new KjptMapper())
        {
        }

        public KjptImplementation(IKjptMapper mapper)
            : base(mapper)
        {
        }

        public KjptImplementation(IKjptMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        public int HoleMaxTanr(ServerParameter serverParameter, System.Collections.Generic.IList<Filterkriterium> filterkriterien)
        {
            try
            {
                return Mapper.HoleMaxTanr(serverParameter, filterkriterien);
            }
            catch (Exception ex)
            {
                ElvoNex.LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                // -1 cannot be told apart from a mapper that itself returns -1.
                return -1;
            }
        }

        public int HoleTanr(ServerParameter serverParameter, System.Collections.Generic.IList<Filterkriterium> filterkriterien)
        {
            try
            {
                // Loads every matching Kjpt only to read the first one, so the result depends on
                // the order the mapper returns.
                ObservableCollection<Kjpt> elemente = Mapper.HoleAlleFuerFilter(serverParameter, filterkriterien);
                if (elemente == null || !elemente.Any())
                {
                    // A null or empty result gives -1 without logging anything.
                    return -1;
                }

                // Reads the first element's kjpt_tse_tanr and converts it with Convert.ToInt32. If
                // the conversion throws, the catch below logs it and returns -1.
                return Convert.ToInt32(elemente.First().kjpt_tse_tanr);
            }
            catch (Exception ex)
            {
                ElvoNex.LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                return -1;
            }
        }

        public FehlerObjekt SpeichereAbweichungen(ServerParameter serverParameter, System.Collections.Generic.IList<Kjpt> abweichungen)
        {
            FehlerObjekt fehlerListe = new FehlerObjekt();
            foreach (Kjpt abweichung in abweichungen)
            {
                // One mapper call per element, with all returned errors merged. An empty list
                // gives an empty FehlerObjekt.
                fehlerListe.AddRange(Mapper.SpeichereAbweichungFuer(serverParameter, abweichung));
            }

            return fehlerListe;
        }

        public FehlerObjekt SpeicherePruefsummen(ServerParameter serverParameter, System.Collections.Generic.IList<Kjpt> liste)
        {
            return Mapper.SpeicherePruefsummen(serverParameter, liste);
        }
    }
}
