/*
 * Checks whether each placeholder in a list appears in at least one of the ten header and footer
 * lines (bk1–bk5, bs1–bs5) of a print option, and builds a localised message listing those that
 * are missing. The state lives in fields and is rebuilt on every call: _InitialisierePruefung
 * resets it, each placeholder's check extends the missing list, and the message is built last.
 * Fehlertext must therefore be read after WerdenAlleTextbausteineVerwendet and before the next
 * call. Concurrent calls on one instance would share these fields.
 */
using System.Collections.Generic;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public class DruoTextbausteinPruefer : IDruoTextbausteinPruefer
    {
        /// <summary>
        /// The default constructor uses the same five placeholders that DruoTextbausteinAufloeser
        /// replaces.
        /// </summary>
        private readonly IList<string> _Textbausteine;
        /// <summary>
        /// Replaced on every check by _ErstelleResourcenManager, which derived classes can
        /// override.
        /// </summary>
        protected IWinWaResourcenManager _ResourcenManager;

        private Druo _Druckoptionen;
        /// <summary>
        /// Comma-separated list of missing placeholders; empty when all are found.
        /// </summary>
        private string _FehlendeTextbausteine;
        /// <summary>
        /// Stays empty after a check in which nothing is missing.
        /// </summary>
        private string _Fehlertext;

        private bool _AlleTextbausteineWerdenVerwendet
        {
            get
            {
                return string.IsNullOrEmpty(_FehlendeTextbausteine);
            }
        }

        public string Fehlertext
        {
            get
            {
                return _Fehlertext;
            }
            set
            {
                _Fehlertext = value;
            }
        }

        public DruoTextbausteinPruefer()
        {
            _ResourcenManager = WinWaResourcenManager.ErstelleResourcenManager("DE");
            _Textbausteine = new List<string> { "[Unternehmen]", "[Standort]", "[Strasse]", "[Ort]", "[UstId]" };
        }

        public DruoTextbausteinPruefer(IList<string> textbausteine, IWinWaResourcenManager resourcenManager)
        {
            _Textbausteine = textbausteine;
            _ResourcenManager = resourcenManager;
        }

        /// <summary>
        /// Throws ArgumentNullException for null arguments. For example, lines containing only
        /// [Ort] and [UstId] give false with "[Unternehmen], [Standort], [Strasse]" missing. An
        /// empty placeholder list gives true.
        /// </summary>
        public bool WerdenAlleTextbausteineVerwendet(ServerParameter serverParameter, Druo druckoptionen)
        {
            _InitialisierePruefung(serverParameter, druckoptionen);

            foreach (string tbs in _Textbausteine)
            {
                // Each step returns the whole list so far, either extended or unchanged, so
                // assigning it accumulates the result.
                _FehlendeTextbausteine = _PruefeTextbaustein(tbs);
            }

            _ErstelleFehlertext();
            return _AlleTextbausteineWerdenVerwendet;
        }

        private void _ErstelleFehlertext()
        {
            if (_AlleTextbausteineWerdenVerwendet)
            {
                return;
            }

            // Passes the print option's drname and the missing list as the two format arguments.
            _Fehlertext = string.Format(_ResourcenManager["FolgendeTextbausteineWerdenNichtVerwendet"], _Druckoptionen.drname, _FehlendeTextbausteine);
        }

        private string _PruefeTextbaustein(string tbs)
        {
            if (!_TextbausteinWirdVerwendet(tbs))
            {
                return _ErweitereFehlendeTextbausteine(tbs);
            }

            return _FehlendeTextbausteine;
        }

        /// <summary>
        /// A case-sensitive substring search; null or empty lines are skipped, and the first match
        /// ends the search.
        /// </summary>
        private bool _TextbausteinWirdVerwendet(string tbs)
        {
            if (!string.IsNullOrEmpty(_Druckoptionen.bk1) && _Druckoptionen.bk1.Contains(tbs))
                return true;

            if (!string.IsNullOrEmpty(_Druckoptionen.bk2) && _Druckoptionen.bk2.Contains(tbs))
                return true;

            if (!string.IsNullOrEmpty(_Druckoptionen.bk3) && _Druckoptionen.bk3.Contains(tbs))
                return true;

            if (!string.IsNullOrEmpty(_Druckoptionen.bk4) && _Druckoptionen.bk4.Contains(tbs))
                return true;

            if (!string.IsNullOrEmpty(_Druckoptionen.bk5) && _Druckoptionen.bk5.Contains(tbs))
                return true;

            if (!string.IsNullOrEmpty(_Druckoptionen.bs1) && _Druckoptionen.bs1.Contains(tbs))
                return true;

            if (!string.IsNullOrEmpty(_Druckoptionen.bs2) && _Druckoptionen.bs2.Contains(tbs))
                return true;

            if (!string.IsNullOrEmpty(_Druckoptionen.bs3) && _Druckoptionen.bs3.Contains(tbs))
                return true;

            if (!string.IsNullOrEmpty(_Druckoptionen.bs4) && _Druckoptionen.bs4.Contains(tbs))
                return true;

            if (!string.IsNullOrEmpty(_Druckoptionen.bs5) && _Druckoptionen.bs5.Contains(tbs))
                return true;

            return false;
        }

        /// <summary>
        /// For example, "[Ort]" followed by "[UstId]" gives "[Ort], [UstId]".
        /// </summary>
        private string _ErweitereFehlendeTextbausteine(string tbs)
        {
            if (!string.IsNullOrEmpty(_FehlendeTextbausteine))
            {
                return _FehlendeTextbausteine + ", " + tbs;
            }

            return tbs;
        }

        private void _InitialisierePruefung(ServerParameter serverParameter, Druo druckoptionen)
        {
            // Both arguments are checked before any field changes, so a failed call leaves the
            // previous results in place.
            if (serverParameter == null)
            {
                throw new System.ArgumentNullException("serverParameter");
            }

            if (druckoptionen == null)
            {
                throw new System.ArgumentNullException("druckoptionen");
            }


            _Druckoptionen = druckoptionen;
            _FehlendeTextbausteine = string.Empty;
            _Fehlertext = string.Empty;
            _ResourcenManager = _ErstelleResourcenManager(serverParameter);
        }

        /// <summary>
        /// By default the manager is built for serverParameter.Sprache.
        /// </summary>
        protected virtual IWinWaResourcenManager _ErstelleResourcenManager(ServerParameter serverParameter)
        {
            return WinWaResourcenManager.ErstelleResourcenManager(serverParameter.Sprache);
        }
    }
}
