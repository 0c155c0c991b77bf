// Namensraeume, die im Code eingebunden werden, aus denen aber nichts verwendet wird.
namespace GlobaleDefinitionen.Konstanten { }
namespace GlobaleDefinitionen.Globals { }
namespace GlobaleDefinitionen.Checker { }
namespace GlobaleDefinitionen.Haendel { }
namespace GlobaleDefinitionen.Properties { }
namespace GlobaleDefinitionen.Objekte { }
namespace GlobaleDefinitionen.DSKasse.Datensaetze { }
namespace Data { }
namespace Abbildungen { }
namespace ElvoNex.Kasse.Schluessel { }
namespace ElvoNex.Datenzugriff.Abfragen { }
namespace ElvoNex.Datenbank.SqlClient { }
namespace ElvoNex.Backend.Datenbank { }
namespace GlobaleDefinitionen.Kasse { }
namespace ElvoNex.Tools.Text { }
namespace ElvoNex.Schnittstellen { }
