using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Xml;

namespace ElvoNex.Kasse.Host
{
	/// <summary>
	/// Oeffnet fuer jede Dienst-Implementation der Bibliothek einen ServiceHost mit einem BasicHttpBinding-Endpunkt
	/// je Dienstvertrag unter &lt;Basisadresse&gt;/&lt;Vertrag ohne fuehrendes I&gt;.
	/// </summary>
	public sealed class DienstHost : IDisposable
	{
		public const string StandardBasisadresse = "http://localhost:8733/ElvoNex/";

		private readonly List<ServiceHost> _Hosts = new List<ServiceHost>();

		public DienstHost(string basisadresse)
		{
			Basisadresse = basisadresse.EndsWith("/") ? basisadresse : basisadresse + "/";
		}

		public string Basisadresse { get; }

		/// <summary>Die Adressen aller geoeffneten Endpunkte.</summary>
		public IList<string> Adressen { get; } = new List<string>();

		/// <summary>Die Adresse des Endpunktes eines Dienstvertrags.</summary>
		public static string AdresseFuer(string basisadresse, Type vertrag)
		{
			return basisadresse.TrimEnd('/') + "/" + vertrag.Name.Substring(1);
		}

		public void Oeffne()
		{
			foreach (var implementation in ErmittleImplementationen())
			{
				var host = new ServiceHost(implementation);
				foreach (var vertrag in ErmittleVertraege(implementation))
				{
					var adresse = AdresseFuer(Basisadresse, vertrag);
					host.AddServiceEndpoint(vertrag, ErstelleBinding(), adresse);
					Adressen.Add(adresse);
				}
				host.Open();
				_Hosts.Add(host);
			}
		}

		/// <summary>Die Bindung der Endpunkte (auch fuer Clients): grosse Nachrichten, z.B. Bon-Grafiken.</summary>
		public static BasicHttpBinding ErstelleBinding()
		{
			return new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max };
		}

		/// <summary>Jede oeffentliche Klasse der Bibliothek, die einen Dienstvertrag implementiert.</summary>
		public static IEnumerable<Type> ErmittleImplementationen()
		{
			return typeof(GlobaleDefinitionen.IImplementation<>).Assembly.GetTypes()
				.Where(t => t.IsClass && t.IsPublic && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null)
				.Where(t => ErmittleVertraege(t).Any())
				.OrderBy(t => t.Name);
		}

		/// <summary>Die Dienstvertraege einer Klasse, ohne die, die ein anderer ihrer Vertraege schon erbt.</summary>
		public static IEnumerable<Type> ErmittleVertraege(Type implementation)
		{
			var vertraege = implementation.GetInterfaces()
				.Where(i => i.GetCustomAttribute<ServiceContractAttribute>(false) != null)
				.ToList();
			return vertraege.Where(v => !vertraege.Any(w => w != v && v.IsAssignableFrom(w)));
		}

		public void Dispose()
		{
			foreach (var host in _Hosts)
			{
				try { host.Close(); }
				catch (CommunicationException) { host.Abort(); }
			}
			_Hosts.Clear();
		}
	}
}
