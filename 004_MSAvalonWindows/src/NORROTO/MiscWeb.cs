/*
 * Downloads a web resource into the temp folder, and resolves address strings against a static
 * base address held in BaseURI.
 */
using System;
using System.Net;
using System.IO;


namespace NORROTO
{
	internal class MiscWeb
	{
		internal static string BaseURI = null;

		internal static string CacheURL(string uri,string proxyUrl, string proxyUserName, string proxyPassword)
		{
			WebRequest myRequest = WebRequest.Create(uri);
			// 15000 ms is a 15-second limit. The proxy strings must be non-null; an empty proxyUrl
			// leaves the request's default proxy in place.
			myRequest.Timeout = 15000;

			if (proxyUrl.Length > 0)
			{
				WebProxy wproxy = new WebProxy();
				wproxy.Address = new Uri(proxyUrl);
				if (proxyUserName.Length > 0)
				{
					wproxy.Credentials = new  NetworkCredential(proxyUserName,proxyPassword);
				}
				myRequest.Proxy = wproxy;
			}
			int i = uri.LastIndexOf('/');
			string tempPath = Path.GetFullPath(Path.GetTempPath());
			uri = Path.GetFullPath(tempPath + Path.GetFileName(uri.Substring(i+1)));
			if (!uri.StartsWith(tempPath, StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException("The file name of the address does not denote a file in the temporary folder.");
			// Each call downloads anew: a file left by another address of the same name, or by a
			// download that broke off, is written over.
			WebResponse myResponse = myRequest.GetResponse();
			Stream stream = myResponse.GetResponseStream();
			FileStream fstream = new FileStream(uri,FileMode.Create);
			byte[] buffer = new byte[1024];
			int read = stream.Read(buffer,0,1024);
			while (read > 0)
			{
				fstream.Write(buffer,0,read);
				read = stream.Read(buffer,0,1024);
			}
			fstream.Close();
			stream.Close();
			myResponse.Close();
			return uri;
		}
		// helper for getting URIs

		internal static Uri URIFromString(string uri)
		{
			// A string containing "http" is taken as absolute. A bare name with no slash or
			// backslash is appended to BaseURI after a '/'. Anything else is tried as a Uri, and
			// null is returned on failure.
			if (uri.IndexOf("http") != -1)
				return new Uri(uri);
			if (uri.IndexOf('\\') == -1 && uri.IndexOf('/') == -1)
				return new Uri(BaseURI + "/" + uri);
			try
			{
				return new Uri(uri);
			}
			catch( Exception )
			{
				return null;
			}
		}

		internal static string BasePathFromString(string stringFullPath)
		{
			int i = stringFullPath.LastIndexOf('/');
			if (i == -1)
				i = stringFullPath.LastIndexOf('\\');
            return stringFullPath.Substring(0,i+1);
		}
	}
}
