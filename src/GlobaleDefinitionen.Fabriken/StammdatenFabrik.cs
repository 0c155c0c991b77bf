using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GlobaleDefinitionen.Fabriken
{
    /// <summary>
    /// Gibt zu einer Dienstschnittstelle (z.B. IFiliService) eine Instanz ihrer Implementation aus.
    /// Eine Registrierung (Registriere) hat Vorrang; ohne sie wird die eine nicht abstrakte Klasse mit oeffentlichem
    /// parameterlosem Konstruktor in den geladenen Assemblies erzeugt, die die Schnittstelle implementiert.
    /// </summary>
    public class StammdatenFabrik
    {
        private static readonly StammdatenFabrik _Instanz = new StammdatenFabrik();

        private readonly Dictionary<Type, Func<object>> _Erzeuger = new Dictionary<Type, Func<object>>();
        private readonly object _Sperre = new object();

        /// <summary>Die Fabrik des Prozesses.</summary>
        public static StammdatenFabrik Invoke()
        {
            return _Instanz;
        }

        /// <summary>Registriert den Erzeuger fuer die Schnittstelle T (ersetzt eine fruehere Registrierung).</summary>
        public void Registriere<T>(Func<T> erzeuger) where T : class
        {
            if (erzeuger == null)
                throw new ArgumentNullException(nameof(erzeuger));
            lock (_Sperre)
                _Erzeuger[typeof(T)] = () => erzeuger();
        }

        /// <summary>Registriert die Implementation TImpl fuer die Schnittstelle T.</summary>
        public void Registriere<T, TImpl>() where T : class where TImpl : class, T, new()
        {
            Registriere<T>(() => new TImpl());
        }

        /// <summary>Entfernt alle Registrierungen.</summary>
        public void Zuruecksetzen()
        {
            lock (_Sperre)
                _Erzeuger.Clear();
        }

        /// <summary>Eine neue Instanz der Implementation von T.</summary>
        public T Erzeuge<T>() where T : class
        {
            Func<object> erzeuger;
            lock (_Sperre)
                _Erzeuger.TryGetValue(typeof(T), out erzeuger);
            if (erzeuger != null)
                return (T)erzeuger();

            var kandidaten = _SucheImplementationen(typeof(T));
            if (kandidaten.Count == 0)
                throw new InvalidOperationException(string.Format("Fuer {0} ist keine Implementation registriert oder geladen.", typeof(T).FullName));
            if (kandidaten.Count > 1)
                throw new InvalidOperationException(string.Format("Fuer {0} gibt es mehrere Implementationen ({1}); eine muss registriert werden.",
                    typeof(T).FullName, string.Join(", ", kandidaten.Select(k => k.FullName))));
            return (T)Activator.CreateInstance(kandidaten[0]);
        }

        private static List<Type> _SucheImplementationen(Type schnittstelle)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(_LadbareTypen)
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                            && schnittstelle.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                .Distinct()
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .ToList();
        }

        private static IEnumerable<Type> _LadbareTypen(Assembly assembly)
        {
            try
            {
                return assembly.GetExportedTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null && t.IsPublic);
            }
            catch (Exception)
            {
                return Enumerable.Empty<Type>();
            }
        }
    }
}
