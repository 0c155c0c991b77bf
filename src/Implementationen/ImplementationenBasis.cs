using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// Basis der Dienste einer Tabelle: reicht Lesen und Speichern an den Mapper weiter.
	/// </summary>
	public abstract class ImplementationenBasis<T, TMapper> : IImplementation<T>
		where T : class, IAbbildung
		where TMapper : IDatenMapper<T>
	{
		private readonly IDbSessionFactory _SessionFactory;
		private bool _IstDbZugriffGesetzt;

		protected ImplementationenBasis(TMapper mapper)
			: this(mapper, null)
		{
		}

		protected ImplementationenBasis(TMapper mapper, IDbSessionFactory sessionFactory)
		{
			if (mapper == null)
				throw new ArgumentNullException(nameof(mapper));
			Mapper = mapper;
			_SessionFactory = sessionFactory;
		}

		protected TMapper Mapper { get; }

		/// <summary>Bindet den Mapper an einen Datenbankzugriff (null: wieder die Standardverbindung bzw. die SessionFactory).</summary>
		public virtual void InitialisiereImplementation(IDbZugriff dbZugriff)
		{
			Mapper.InitialisiereMapper(dbZugriff);
			_IstDbZugriffGesetzt = dbZugriff != null;
		}

		public virtual ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
		{
			_ErstelleBenoetigtenMapper(serverParameter);
			return Mapper.HoleAlleFuerFilter(serverParameter, filterkriterien);
		}

		public virtual FehlerObjekt Speichere(ServerParameter serverParameter, T element)
		{
			var fehler = new FehlerObjekt();
			try
			{
				_ErstelleBenoetigtenMapper(serverParameter);
				_TrageSchluesselEinIn(serverParameter, element);
				fehler.AddRange(Mapper.Speichere(serverParameter, element));
			}
			catch (Exception e)
			{
				fehler.Add(new Fehler { Fehlermeldung = e.Message, Anzeigetext = e.Message, ImplementationsTyp = GetType().Name });
			}
			return fehler;
		}

		public virtual FehlerObjekt SpeichereListe(ServerParameter serverParameter, IList<T> liste)
		{
			var fehler = new FehlerObjekt();
			if (liste == null)
				return fehler;
			foreach (var element in liste.ToList())
				fehler.AddRange(Speichere(serverParameter, element));
			return fehler;
		}

		/// <summary>Aktualisiert das Element, wenn die Filterkriterien einen Datensatz finden, sonst wird es eingefuegt.</summary>
		public virtual FehlerObjekt SpeichereOderAktualisiere(ServerParameter serverParameter, T element, IList<Filterkriterium> filterkriterien)
		{
			if (element == null)
				return new FehlerObjekt();
			try
			{
				var vorhandene = HoleAlleFuerFilter(serverParameter, filterkriterien);
				element.Status = vorhandene != null && vorhandene.Any() ? ElementStatus.Geaendert : ElementStatus.Neu;
			}
			catch (Exception e)
			{
				return new FehlerObjekt(e.Message, e.Message);
			}
			return Speichere(serverParameter, element);
		}

		/// <summary>Traegt erzeugte Schluessel in ein neues Element ein (vor dem INSERT).</summary>
		protected virtual void _TrageSchluesselEinIn(ServerParameter parameter, T element)
		{
		}

		/// <summary>Bindet den Mapper an den Datenbankzugriff der SessionFactory, wenn keiner ausdruecklich gesetzt wurde.</summary>
		protected void _ErstelleBenoetigtenMapper(ServerParameter parameter)
		{
			if (_IstDbZugriffGesetzt || _SessionFactory == null)
				return;
			Mapper.InitialisiereMapper(_SessionFactory.ErzeugeDbZugriff(parameter));
		}
	}
}
