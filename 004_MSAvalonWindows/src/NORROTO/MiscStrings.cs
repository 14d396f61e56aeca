/*
 * Provides string helpers: one splits a delimited list into a StringCollection, and a DES
 * encrypt/decrypt pair carries ciphertext as Base64 text. EncryptString and DecryptString derive
 * the key and IV the same way from the key string, so only the same key reverses an encryption.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Specialized;

namespace NORROTO
{
	// Misc string functions
    partial class MiscStrings
	{
		public MiscStrings()
		{
		}
		/// <summary>
		/// Convert a string in form "1, 2 , 10" to a StringCollection
		/// </summary>
		/// <param name="Strings">String to be converted to StringCollection</param>
		/// <returns>A string collection</returns>
		public static StringCollection StringListFromString(string Strings)
		{
			// replace all blanks with a single common delem ','
			string temp = Strings.Replace(',',' ');
			temp = temp.Replace(';',' ');
			temp = temp.Replace('\r',' ');
			temp = temp.Replace('\n',' ');

			// Commas, semicolons and line breaks have all become spaces, so space is the only
			// separator, and runs of separators leave empty parts that are skipped: "1, 2 ;10"
			// gives "1", "2" and "10". Tabs are not separators.
			string[] parts = temp.Split(' ');
			StringCollection strings = new System.Collections.Specialized.StringCollection();
			foreach (string str in parts)
			{
				if ( str.Length > 0 )
					strings.Add(str.Trim());
			}
			return strings;
		}
		// Encrypting a string with a key
		public static string EncryptString(string str, string key)
		{
			byte[] plainBytes = Encoding.UTF8.GetBytes(str); 
			DESCryptoServiceProvider provider = new DESCryptoServiceProvider(); 
			byte[] keyBytes = Encoding.UTF8.GetBytes(key); 
			// The same UTF-8 key bytes feed both Key and IV, each passed to ResizeBytesArray with
			// the length the provider expects; DecryptString repeats these steps.
			provider.Key = ResizeBytesArray(keyBytes, provider.Key.Length); 
			provider.IV = ResizeBytesArray(keyBytes, provider.IV.Length); 
			MemoryStream dataStream = new MemoryStream(); 
			
			ICryptoTransform encryptor = provider.CreateEncryptor(); 
			CryptoStream cryptoStream = new CryptoStream(dataStream, encryptor, CryptoStreamMode.Write); 
			cryptoStream.Write(plainBytes, 0, plainBytes.Length); 
			// Writes the padded last block; without this call ToArray would miss the final bytes.
			cryptoStream.FlushFinalBlock(); 
			byte[] cipherBytes = dataStream.ToArray(); 
			cryptoStream.Close(); 
			dataStream.Close(); 
			return Convert.ToBase64String(cipherBytes); 
		}
		// Decrypting strings by a key
		public static string DecryptString(string str, string key)
		{
			DESCryptoServiceProvider provider = new DESCryptoServiceProvider(); 
			byte[] keyBytes = Encoding.UTF8.GetBytes(key); 
			provider.Key = ResizeBytesArray(keyBytes, provider.Key.Length); 
			provider.IV = ResizeBytesArray(keyBytes, provider.IV.Length); 
			// The input must be Base64 as EncryptString produces it; other text throws
			// FormatException.
			byte[] cipherBytes = Convert.FromBase64String(str); 
			MemoryStream dataStream = new MemoryStream(cipherBytes); 
			ICryptoTransform decryptor = provider.CreateDecryptor(); 
			CryptoStream cryptoStream = new CryptoStream(dataStream, decryptor, CryptoStreamMode.Read); 
			StreamReader reader = new StreamReader(cryptoStream, Encoding.UTF8); 
			string plainText = reader.ReadToEnd(); 
			reader.Close(); 
			cryptoStream.Close(); 
			dataStream.Close(); 
			return plainText;
	 }
	}
}
