using ElvoNex.Datenzugriff;

namespace Implementationen
{
    /// <summary>
    /// Klasse OptikImplementation erbt von der generischen Klasse ImplementationenBasis
    /// und implementiert das IOptikService-Interface.
    /// </summary>
    public class OptikImplementation : ImplementationenBasis<GlobaleDefinitionen.Optik, IOptikMapper>, GlobaleDefinitionen.IOptikService
    {
        /// <summary>
        /// Konstruktor der nichts macht(gleich Konstruktor der Basisklasse mit default-Parameter)
        /// </summary>
        public OptikImplementation() : base(new OptikMapper()) { }

        /// <summary>
        /// Konstruktor, setzt den Mapper für die Verbindung zur Datenbank
        /// </summary>
        /// <param name="mapper"></param>
        public OptikImplementation(IOptikMapper mapper) : base(mapper) { }

        /// <summary>
        /// Konstruktor, setzt den Mapper und die SessionFactory für die Verbindung zur Datenbank
        /// </summary>
        /// <param name="sessionFactory"></param>
        public OptikImplementation(IOptikMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory) { }
    }
}
