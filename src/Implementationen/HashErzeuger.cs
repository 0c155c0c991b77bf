/*
 * Computes an HMAC-SHA256 of the UTF-8 content under a UTF-8 key and returns it as lowercase hex
 * text.
 */
using System.Security.Cryptography;
using System.Text;

namespace Implementationen
{
	/// <summary>
	/// HMAC-SHA256 des Inhalts (UTF-8) unter dem Schluessel (UTF-8), als 64 Hex-Zeichen.
	/// </summary>
	public class HashErzeuger : IHashErzeuger
	{
		public string ErzeugeFuer(string inhalt, string schluessel)
		{
			// A null key or null content is treated as an empty string.
			using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(schluessel ?? string.Empty)))
			{
				byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(inhalt ?? string.Empty));
				var ergebnis = new StringBuilder(hash.Length * 2);

				foreach (byte b in hash)
				{
					// "x2" gives two lowercase hex digits per byte, so the 32 hash bytes become 64
					// characters.
					ergebnis.Append(b.ToString("x2"));
				}

				return ergebnis.ToString();
			}
		}
	}
}
