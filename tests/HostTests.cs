/*
 * Runs the service host end to end. _FreierPort gets a free loopback port by binding a listener to
 * port 0 and releasing it, and the test starts a DienstHost on that port. It then calls
 * IKautService through a WCF ChannelFactory built with the host's own binding and address helpers.
 * The kaut_kasse = 3 filter must return only the second seeded row.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using ElvoNex.Kasse.Host;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Kasse.Tests
{
	public class HostTests
	{
		private static int _FreierPort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		[Fact]
		public void Ein_WCF_Client_liest_ueber_den_Host_die_Zeilen_der_Datenbank()
		{
			using (var db = new TestDatenbank())
			using (var host = new DienstHost($"http://localhost:{_FreierPort()}/ElvoNex/"))
			{
				db.FuehreAus(@"INSERT INTO dbo.kaut (kaut_mandant, kaut_key_fili, kaut_kasse, kaut_karte, kaut_aes) VALUES (1, 7, 2, 1, 'a');
INSERT INTO dbo.kaut (kaut_mandant, kaut_key_fili, kaut_kasse, kaut_karte, kaut_aes) VALUES (1, 7, 3, 1, 'b')");
				host.Oeffne();

				var fabrik = new ChannelFactory<IKautService>(DienstHost.ErstelleBinding(), DienstHost.AdresseFuer(host.Basisadresse, typeof(IKautService)));
				try
				{
					var dienst = fabrik.CreateChannel();
					var karten = dienst.HoleAlleFuerFilter(new ServerParameter { Mandant = 1 },
						new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer<Kaut>(Operator.Gleich, k => k.kaut_kasse, 3) });

					var karte = Assert.Single(karten);
					Assert.Equal("b", karte.kaut_aes);
					Assert.Equal(7, karte.kaut_key_fili);
				}
				finally
				{
					// Closing in finally releases the factory even when an assertion above fails.
					fabrik.Close();
				}
			}
		}
	}
}
