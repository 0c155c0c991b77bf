using System.Reflection;

namespace ElvoNex
{
	/// <summary>
	/// Flache Kopie eines Objekts (alle Felder, Verweise werden mitbenutzt).
	/// </summary>
	public class ObjektKopierer
	{
		private static readonly MethodInfo _MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		public T KopiereObjekt<T>(T objekt)
		{
			return objekt == null ? objekt : (T)_MemberwiseClone.Invoke(objekt, null);
		}
	}
}
