using ElvoNex.Datenzugriff;

namespace Implementationen
{
    /// <summary>
    /// Klasse KpfmImplementation erbt von der generischen Klasse ImplementationenBasis
    /// und implementiert das IKpfmService-Interface.
    /// </summary>
    public class KpfmImplementation : ImplementationenBasis<GlobaleDefinitionen.Kpfm, IKpfmMapper>, GlobaleDefinitionen.IKpfmService
    {
        /// <summary>
        /// Konstruktor der nichts macht(gleich Konstruktor der Basisklasse mit default-Parameter)
        /// </summary>
        public KpfmImplementation() : base(new KpfmMapper()) { }

        /// <summary>
        /// Konstruktor, setzt den Mapper für die Verbindung zur Datenbank
        /// </summary>
        /// <param name="mapper"></param>
        public KpfmImplementation(IKpfmMapper mapper) : base(mapper) { }

        /// <summary>
        /// Konstruktor, setzt den Mapper und die SessionFactory für die Verbindung zur Datenbank
        /// </summary>
        /// <param name="sessionFactory"></param>
        public KpfmImplementation(IKpfmMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory) { }
    }
}
