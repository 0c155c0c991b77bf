/*
 * Combines two checkers behind one interface: text-module usage goes to the text-module checker,
 * and header and footer widths go to the line-width checker. The error-text properties read the
 * sub-checkers' current texts on every access instead of caching them. Each text therefore
 * describes the most recent check of its kind and should be read after that check runs.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Kasse
{
    public class DruoPruefer : IDruoPruefer
    {
        private readonly IDruoTextbausteinPruefer _TextbausteinPruefer;
		private readonly IDruoZeilenbreitePruefer _ZeilenbreitePruefer;

        public string FehlerNichtVerwendeteTextbausteine
        {
            get
            {
                return _TextbausteinPruefer.Fehlertext;
            }
        }

		public string FehlertextBonkopf
		{
			get
			{
				return _ZeilenbreitePruefer.FehlertextBonkopf;
			}
		}

		public string FehlertextBonfuss
		{
			get
			{
				return _ZeilenbreitePruefer.FehlertextBonfuss;
			}
		}

        public DruoPruefer()
            : this(new DruoTextbausteinPruefer(), new DruoZeilenbreitePruefer())
        {
        }

        public DruoPruefer(IDruoTextbausteinPruefer textbausteinPruefer, IDruoZeilenbreitePruefer zeilenbreitePruefer)
        {
            _TextbausteinPruefer = textbausteinPruefer;
			_ZeilenbreitePruefer = zeilenbreitePruefer;
        }

        public bool WerdenAlleTextbausteineVerwendet(ServerParameter serverParameter, Druo druckoptionen)
        {
            return _TextbausteinPruefer.WerdenAlleTextbausteineVerwendet(serverParameter, druckoptionen);
        }

        /// <summary>
        /// zeilenBreite is passed through unchanged; the result and the matching error text come
        /// entirely from the width checker.
        /// </summary>
        public bool PruefeBreiteBonkopf(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
        {
			return _ZeilenbreitePruefer.PruefeBreiteBonkopf(serverParameter, druckoptionen, zeilenBreite);
        }

		public bool PruefeBreiteBonfuss(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite)
		{
			return _ZeilenbreitePruefer.PruefeBreiteBonfuss(serverParameter, druckoptionen, zeilenBreite);
		}
    }
}
