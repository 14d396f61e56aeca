// Stand-in for the hosting service of the editor's web site, whose sign-in, file upload and
// sign-out addresses cannot be reached from here. It is a small HTTP server that takes requests
// as a web proxy does (the whole address in the request line): start the editor with http_proxy
// pointing at it. It answers every login and logout, and keeps each uploaded file in the folder
// it is given, so that a user can see what was sent. It registers no one.
//
//   mcs -out:/tmp/WebHost.exe stubs/website/WebHost.cs && mono /tmp/WebHost.exe 8765 /tmp/uploads
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class WebHost
{
	/// <summary>
	/// Serves 127.0.0.1 at the port of args[0], one request a connection, and keeps the uploads
	/// in the folder of args[1]. Each request it answers is written out.
	/// </summary>
	public static void Main(string[] args)
	{
		string folder = args[1];
		Directory.CreateDirectory(folder);
		TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
		listener.Start();
		Console.WriteLine("Web site stand-in at http://127.0.0.1:" + args[0] + "/, uploads in " + Path.GetFullPath(folder));
		while (true)
		{
			Connection connection = new Connection(listener.AcceptTcpClient(), folder);
			Thread thread = new Thread(new ThreadStart(connection.Serve));
			thread.IsBackground = true;
			thread.Start();
		}
	}

	/// <summary>
	/// One client's connection, served on a thread of its own.
	/// </summary>
	class Connection
	{
		TcpClient client;
		string folder;

		public Connection(TcpClient client, string folder)
		{
			this.client = client;
			this.folder = folder;
		}

		public void Serve()
		{
			try
			{
				WebHost.Serve(client.GetStream(), folder);
			}
			catch (IOException e)
			{
				Console.WriteLine("Connection lost: " + e.Message);
			}
			client.Close();
		}
	}

	static void Serve(NetworkStream stream, string folder)
	{
		string[] requestLine = ReadLine(stream).Split(' ');
		string contentType = "";
		int length = 0;
		bool chunked = false;
		for (string header = ReadLine(stream); header != ""; header = ReadLine(stream))
		{
			string name = header.Substring(0, header.IndexOf(':')).ToLower();
			string value = header.Substring(header.IndexOf(':') + 1).Trim();
			if (name == "content-type") contentType = value;
			else if (name == "content-length") length = int.Parse(value);
			else if (name == "transfer-encoding") chunked = value.ToLower() == "chunked";
			else if (name == "expect") Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
		}
		byte[] body = chunked ? ReadChunks(stream) : Read(stream, length);

		string path = new Uri(requestLine[1]).AbsolutePath;
		Console.WriteLine(requestLine[0] + " " + requestLine[1] + " (" + body.Length + " bytes)");
		string answer;
		if (path.EndsWith("Login"))
			answer = "Logged in.";
		else if (path.EndsWith("logout"))
			answer = "Logged out.";
		else if (path.EndsWith("UploadServlet") && contentType.StartsWith("multipart/form-data"))
			answer = "Received " + SaveFiles(body, contentType, folder) + ".";
		else
		{
			Write(stream, "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
			return;
		}
		Write(stream, "HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n" + answer);
	}

	/// <summary>
	/// Writes each file part of a multipart/form-data body into the folder under its own file
	/// name, and gives the names.
	/// </summary>
	static string SaveFiles(byte[] body, string contentType, string folder)
	{
		string boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"');
		// Latin-1 keeps one character a byte, so the positions found in the text are the body's.
		string text = Encoding.GetEncoding(28591).GetString(body);
		string names = "";
		for (int part = text.IndexOf(boundary); part >= 0; )
		{
			int next = text.IndexOf("\r\n" + boundary, part + boundary.Length);
			int headersEnd = text.IndexOf("\r\n\r\n", part);
			int fileName = text.IndexOf("filename=\"", part);
			if (next < 0 || headersEnd < 0 || headersEnd > next)
				break;
			if (fileName >= 0 && fileName < headersEnd)
			{
				fileName += 10;
				string name = Path.GetFileName(text.Substring(fileName, text.IndexOf('"', fileName) - fileName).Replace('\\', '/'));
				using (FileStream file = File.Create(Path.Combine(folder, name)))
					file.Write(body, headersEnd + 4, next - headersEnd - 4);
				Console.WriteLine("  kept " + Path.Combine(folder, name));
				names += (names == "" ? "" : ", ") + name;
			}
			part = next + 2;
		}
		return names;
	}

	static string ReadLine(Stream stream)
	{
		StringBuilder line = new StringBuilder();
		for (int c = stream.ReadByte(); c != '\n'; c = stream.ReadByte())
		{
			if (c < 0) throw new IOException("the request ended early");
			if (c != '\r') line.Append((char) c);
		}
		return line.ToString();
	}

	static byte[] Read(Stream stream, int length)
	{
		byte[] data = new byte[length];
		for (int read = 0; read < length; )
		{
			int n = stream.Read(data, read, length - read);
			if (n == 0) throw new IOException("the request ended early");
			read += n;
		}
		return data;
	}

	static byte[] ReadChunks(Stream stream)
	{
		MemoryStream data = new MemoryStream();
		for (int size = Convert.ToInt32(ReadLine(stream).Split(';')[0], 16); size > 0; size = Convert.ToInt32(ReadLine(stream).Split(';')[0], 16))
		{
			data.Write(Read(stream, size), 0, size);
			ReadLine(stream);
		}
		while (ReadLine(stream) != "") {}
		return data.ToArray();
	}

	static void Write(Stream stream, string text)
	{
		byte[] data = Encoding.ASCII.GetBytes(text);
		stream.Write(data, 0, data.Length);
	}
}
