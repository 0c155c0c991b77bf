/*
 * Service contract for Druo records, built on the generic table contract. It builds previews of
 * the receipt header and footer, as text lines or as logo bytes for a given line width. It also
 * checks whether the text blocks are used and whether the lines fit that width.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Dienst der Druckoptionen (druo): Vorschau und Pruefung der Bonkopf- und Bonfusszeilen.
    /// </summary>
    [ServiceContract]
    public interface IDruoService : IImplementation<Druo>
    {
        /// <summary>
        /// The getter alone carries OperationContract, so clients can read this text but cannot set
        /// it.
        /// </summary>
        string FehlerNichtVerwendeteTextbausteine { [OperationContract] get; }

        [OperationContract]
        IList<string> ErstelleVorschauFuerBonkopf(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite);

        [OperationContract]
        IList<string> ErstelleVorschauFuerBonfuss(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite);

        [OperationContract]
        byte[] ErstelleVorschauFuerBonkopfLogo(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite);

        [OperationContract]
        byte[] ErstelleVorschauFuerBonfussLogo(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite);

        /// <summary>
        /// Checks a whole list of print options at once; mitRetoure is passed to the check together
        /// with the line width.
        /// </summary>
        [OperationContract]
        ObservableCollection<string> PruefeBon(ServerParameter parameter, ObservableCollection<Druo> druckoptionenListe, bool mitRetoure, int zeilenBreite);

        [OperationContract]
        bool WerdenAlleTextbausteineVerwendet(ServerParameter serverParameter, Druo druckoptionen);

        [OperationContract]
        bool PruefeBreiteBonkopf(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite);

        [OperationContract]
        bool PruefeBreiteBonfuss(ServerParameter serverParameter, Druo druckoptionen, int zeilenBreite);
    }
}
