/*
 * Maps an interface type to a factory that creates a new instance on each call. The only
 * registered type is ISchluesselGeneratorBasis, which yields SchluesselGenerator.
 */
using System;
using System.Collections.Generic;

namespace ElvoNex.Backend.Basis
{
	/// <summary>
	/// Erzeugt die Standardimplementierung einer Schnittstelle.
	/// </summary>
	public static class DatenMapperFabrikBackendBasis
	{
		private static readonly Dictionary<Type, Func<object>> _Erzeuger = new Dictionary<Type, Func<object>>
		{
			{ typeof(ISchluesselGeneratorBasis), () => new SchluesselGenerator() }
		};

		public static T Erzeuge<T>()
		{
			Func<object> erzeuger;
			// Any other type argument throws InvalidOperationException instead of returning null.
			if (!_Erzeuger.TryGetValue(typeof(T), out erzeuger))
				throw new InvalidOperationException($"Fuer {typeof(T).FullName} ist keine Implementierung eingetragen.");
			return (T)erzeuger();
		}
	}
}
