// Stand-in for the cross-promotion server: on 127.0.0.1 only, it answers each GET with the file under data/
// that the request's path names (a plain path, or a whole URL as a request through a proxy sends it); 404 else.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class CrossPromoServer {
	public static void Main(string[] args) {
		TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
		listener.Start();
		Console.WriteLine("cross-promotion stand-in on 127.0.0.1:" + args[0]);
		Serve(listener, Path.Combine(AppContext.BaseDirectory, "data"));
	}

	// Answers until the listener is stopped.
	public static void Serve(TcpListener listener, string root) {
		while (true) {
			TcpClient client;
			try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
			Task.Run(() => Answer(client, Path.GetFullPath(root)));
		}
	}

	static void Answer(TcpClient client, string root) {
		using (client) {
			NetworkStream stream = client.GetStream();
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			string path = request.Length > 1 ? request[1] : "/";
			if (path.StartsWith("http://") && Uri.TryCreate(path, UriKind.Absolute, out Uri url)) path = url.AbsolutePath;
			string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(path).TrimStart('/')));
			bool found = request[0] == "GET" && file.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(file);
			byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
			stream.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n"));
			stream.Write(body);
		}
	}
}
