/*
 * Hashes a string with MD5 and returns the digest as uppercase hexadecimal text.
 */
using System.Security.Cryptography;
using System.Windows.Forms;
using Klik.Windows.Forms.v1.EntryLib;
using System.Text;

namespace KarmandanManagerProject
{
    class Functions
    {
       public string md5Create(string input)
        {
	       var md5 = new MD5CryptoServiceProvider();
	       // This resolves to Encoding.Default, which depends on runtime and system settings, so
	       // non-ASCII input may hash differently across machines.
	       byte[] originalBytes = ASCIIEncoding.Default.GetBytes(input);
	       StringBuilder stringBuilder = new StringBuilder();
	       originalBytes = md5.ComputeHash(originalBytes);
	       for (int i = 0; i < originalBytes.Length; i++)
	       {
		        // Two uppercase hex digits per byte, so the 16-byte digest becomes 32 characters.
		        stringBuilder.Append(originalBytes[i].ToString("X2"));
	       }
	       return stringBuilder.ToString();
        }
    }
}
