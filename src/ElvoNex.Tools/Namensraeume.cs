// Namensraeume, die im Code eingebunden werden, aus denen aber nichts verwendet wird.
namespace ElvoNex.Tools.Text { }
namespace ElvoNex.Tools.Extensions { }
namespace ElvoNex.Tools.Logging { }
namespace ElvoNex.Schnittstellen { }
namespace ElvoNex.LogicBausteine.Basis { }
namespace ElvoNex.LogicBausteine.Kasse.Basis { }
