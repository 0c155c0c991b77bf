/*
 * Resolves a service interface to a new instance of its single implementation, found by scanning
 * the public types of all loaded assemblies. Every Erzeuge call rescans and nothing is cached, so
 * assemblies loaded later are seen; the shared instance holds no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GlobaleDefinitionen.Fabriken
{
    /// <summary>
    /// Gibt zu einer Dienstschnittstelle (z.B. IFiliService) eine Instanz ihrer Implementation aus.
    /// Erzeugt wird die eine nicht abstrakte Klasse mit oeffentlichem parameterlosem Konstruktor in den geladenen
    /// Assemblies, die die Schnittstelle implementiert.
    /// </summary>
    public class StammdatenFabrik
    {
        private static readonly StammdatenFabrik _Instanz = new StammdatenFabrik();

        /// <summary>Die Fabrik des Prozesses.</summary>
        public static StammdatenFabrik Invoke()
        {
            return _Instanz;
        }

        /// <summary>Eine neue Instanz der Implementation von T.</summary>
        public T Erzeuge<T>() where T : class
        {
            var kandidaten = _SucheImplementationen(typeof(T));
            if (kandidaten.Count == 0)
                throw new InvalidOperationException(string.Format("Fuer {0} ist keine Implementation geladen.", typeof(T).FullName));
            // Several matches throw, naming the types in ordinal order.
            if (kandidaten.Count > 1)
                throw new InvalidOperationException(string.Format("Fuer {0} gibt es mehrere Implementationen ({1}).",
                    typeof(T).FullName, string.Join(", ", kandidaten.Select(k => k.FullName))));
            // A public parameterless constructor is guaranteed by the filter.
            return (T)Activator.CreateInstance(kandidaten[0]);
        }

        private static List<Type> _SucheImplementationen(Type schnittstelle)
        {
            // Dynamic assemblies are skipped because their exported types cannot be listed.
            // Distinct drops duplicates, and the ordering keeps the error text stable.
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
                // Falls back to the types that did load, public ones only.
                return ex.Types.Where(t => t != null && t.IsPublic);
            }
            catch (Exception)
            {
                // Any other failure leaves that assembly out of the search.
                return Enumerable.Empty<Type>();
            }
        }
    }
}
