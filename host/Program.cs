/*
 * Reads the base address from the first argument, else the app setting, else the default, then
 * opens the hosts, prints every endpoint address and blocks until Ctrl+C.
 */
using System;
using System.Configuration;
using System.Threading;

namespace ElvoNex.Kasse.Host
{
	/// <summary>
	/// Der Start der Back-Office-Dienste: hostet jede Dienst-Implementation, bis das Programm beendet wird.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			var basisadresse = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["ElvoNex.Host.Basisadresse"] ?? DienstHost.StandardBasisadresse;
			using (var host = new DienstHost(basisadresse))
			{
				host.Oeffne();
				foreach (var adresse in host.Adressen)
					Console.WriteLine(adresse);
				Console.WriteLine("{0} Endpunkte geoeffnet. Beenden mit Strg+C.", host.Adressen.Count);

				var ende = new ManualResetEvent(false);
				// Setting Cancel keeps the process alive, so the using block ends and disposes the
				// host, closing every ServiceHost it opened.
				Console.CancelKeyPress += (s, e) => { e.Cancel = true; ende.Set(); };
				ende.WaitOne();
			}
			return 0;
		}
	}
}
