/*
 * Exposes receipt print-option records (Druo) as a service. Storage goes through the inherited
 * mapper base, while preview rendering and checks are passed on to an injected preview builder and
 * an injected checker. PruefeBon is the only method with its own logic: it filters the list by
 * drnummer, runs the three checks on each remaining entry, and collects the checker's error texts.
 * Each text is read from the checker right after its check fails, because the checker holds only
 * the message from its latest run.
 */
using Abbildungen;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Implementationen
{
    public class DruoImplementation : ImplementationenBasis<Druo, IDruoMapper>, IDruoService
    {
        private readonly IDruoVorschauErsteller _VorschauErsteller;
        private readonly IDruoPruefer _DruoPruefer;

        /// <summary>
        /// Reads through to the checker on every access, so it returns whatever message the
        /// checker's latest text-module check left behind.
        /// </summary>
        public string FehlerNichtVerwendeteTextbausteine
        {
            get
            {
                return _DruoPruefer.FehlerNichtVerwendeteTextbausteine;
            }
        }

        /// <summary>
        /// Wires in the default mapper, preview builder and checker. The other constructors take
        /// them injected, and one of them also passes a session factory to the base.
        /// </summary>
        public DruoImplementation()
            : this(new DruoMapper(), new DruoVorschauErsteller(), new DruoPruefer())
        {
        }

        public DruoImplementation(IDruoMapper mapper, IDruoVorschauErsteller vorschauErsteller, IDruoPruefer druoPruefer)
            : base(mapper)
        {
            _VorschauErsteller = vorschauErsteller;
            _DruoPruefer = druoPruefer;
        }

        public DruoImplementation(IDruoMapper mapper, IDbSessionFactory sessionFactory, IDruoVorschauErsteller vorschauErsteller, IDruoPruefer druoPruefer)
            : base(mapper, sessionFactory)
        {
            _VorschauErsteller = vorschauErsteller;
            _DruoPruefer = druoPruefer;
        }

        /// <summary>
        /// Previews are delegated unchanged; zeilenBreite goes to the builder as the line width.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<string> ErstelleVorschauFuerBonkopf(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
        {
            return _VorschauErsteller.ErstelleVorschauFuerBonkopf(serverParameter, druckoptionen, zeilenBreite);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<string> ErstelleVorschauFuerBonfuss(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
        {
            return _VorschauErsteller.ErstelleVorschauFuerBonfuss(serverParameter, druckoptionen, zeilenBreite);
        }

        /// <summary>
        /// Logo previews come back as raw bytes, not text lines.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public byte[] ErstelleVorschauFuerBonkopfLogo(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
        {
            return _VorschauErsteller.ErstelleVorschauFuerBonkopfLogo(serverParameter, druckoptionen, zeilenBreite);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public byte[] ErstelleVorschauFuerBonfussLogo(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
        {
            return _VorschauErsteller.ErstelleVorschauFuerBonfussLogo(serverParameter, druckoptionen, zeilenBreite);
        }

        /// <summary>
        /// Returns an empty collection when no checked entry fails. One entry can add up to three
        /// messages, one for each failed check.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<string> PruefeBon(ServerParameter parameter, ObservableCollection<Druo> druckoptionenListe, bool mitRetoure, int zeilenBreite)
        {
            ObservableCollection<string> fehlermeldungen = new ObservableCollection<string>();

            foreach (Druo druo in druckoptionenListe)
            {
                // Without mitRetoure, only entries with drnummer 0 are checked. For example, with
                // mitRetoure false an entry with drnummer 27 is skipped.
                if (mitRetoure == false)
                {
                    if (druo.drnummer != 0)
                    {
                        continue;
                    }
                }
                else
                {
                    // The empty branch lets drnummer 0, 27 and 28 fall through to the checks;
                    // every other number is skipped.
                    if (druo.drnummer == 0 || druo.drnummer == 27 || druo.drnummer == 28)
                    {
                    }
                    else
                    {
                        continue;
                    }
                }

                // This check has to run before its message is read, because the checker builds
                // that message during the call.
                if (!WerdenAlleTextbausteineVerwendet(parameter, druo))
                {
                    fehlermeldungen.Add(_DruoPruefer.FehlerNichtVerwendeteTextbausteine);
                }

                // The width messages also come from checker properties and are read only when the
                // matching check returns false.
                if (!PruefeBreiteBonkopf(parameter, druo, zeilenBreite))
                {
                    fehlermeldungen.Add(_DruoPruefer.FehlertextBonkopf);
                }

                if (!PruefeBreiteBonfuss(parameter, druo, zeilenBreite))
                {
                    fehlermeldungen.Add(_DruoPruefer.FehlertextBonfuss);
                }
            }

            return fehlermeldungen;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool WerdenAlleTextbausteineVerwendet(ServerParameter serverParameter, Druo druckoptionen)
        {
            return _DruoPruefer.WerdenAlleTextbausteineVerwendet(serverParameter, druckoptionen);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool PruefeBreiteBonkopf(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
        {
            return _DruoPruefer.PruefeBreiteBonkopf(serverParameter, druckoptionen, zeilenBreite);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool PruefeBreiteBonfuss(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
        {
            return _DruoPruefer.PruefeBreiteBonfuss(serverParameter, druckoptionen, zeilenBreite);
        }
    }
}
