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

			string temp1 = temp;

			string[] parts = temp1.Split(' ');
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
			byte[] buffer1 = Encoding.UTF8.GetBytes(str); 
			DESCryptoServiceProvider provider1 = new DESCryptoServiceProvider(); 
			byte[] bytes = Encoding.UTF8.GetBytes(key); 
			provider1.Key = ResizeBytesArray(bytes, provider1.Key.Length); 
			provider1.IV = ResizeBytesArray(bytes, provider1.IV.Length); 
			MemoryStream dataStream = new MemoryStream(); 
			
			ICryptoTransform encryptor = provider1.CreateEncryptor(); 
			CryptoStream cryptoStream = new CryptoStream(dataStream, encryptor, CryptoStreamMode.Write); 
			cryptoStream.Write(buffer1, 0, buffer1.Length); 
			cryptoStream.FlushFinalBlock(); 
			byte[] buffer2 = dataStream.ToArray(); 
			cryptoStream.Close(); 
			dataStream.Close(); 
			return Convert.ToBase64String(buffer2); 
		}
		// Decrypting strings by a key
		public static string DecryptString(string str, string key)
		{
			DESCryptoServiceProvider provider1 = new DESCryptoServiceProvider(); 
			byte[] bytes = Encoding.UTF8.GetBytes(key); 
			provider1.Key = ResizeBytesArray(bytes, provider1.Key.Length); 
			provider1.IV = ResizeBytesArray(bytes, provider1.IV.Length); 
			byte[] buffer3 = Convert.FromBase64String(str); 
			MemoryStream dataStream = new MemoryStream(buffer3); 
			ICryptoTransform decryptor = provider1.CreateDecryptor(); 
			CryptoStream cryptoStream = new CryptoStream(dataStream, decryptor, CryptoStreamMode.Read); 
			StreamReader reader1 = new StreamReader(cryptoStream, Encoding.UTF8); 
			string text1 = reader1.ReadToEnd(); 
			reader1.Close(); 
			cryptoStream.Close(); 
			dataStream.Close(); 
			return text1;
	 }
	}
}
