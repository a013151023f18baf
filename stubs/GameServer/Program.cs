// Stand-in for the game's server: the HTTP files the client fetches and the game socket, on 127.0.0.1 only.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
	public class Program
	{
		/// <summary>
		/// GameServer [httpPort [gamePort [wwwFolder]]]; defaults 8080, 5665 and the www folder beside the program.
		/// </summary>
		public static void Main(string[] args)
		{
			int httpPort = args.Length > 0 ? int.Parse(args[0]) : 8080;
			int gamePort = args.Length > 1 ? int.Parse(args[1]) : 5665;
			string www = args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "www");

			GameListener game = new GameListener(gamePort);
			game.Start();
			Console.WriteLine("game socket on 127.0.0.1:" + game.port);
			WebFiles web = new WebFiles(httpPort, game.port, www);
			Console.WriteLine("http on http://127.0.0.1:" + httpPort + "/");
			web.Run();
		}
	}

	/// <summary>
	/// Serves the files of the www folder, the server list (ServerListUrl) that names this server's game port,
	/// and announcement/AnnouncentmentMd5List.txt, the name and MD5 of each announcement file.
	/// </summary>
	public class WebFiles
	{
		public int port;
		public int gamePort;
		public string root;

		public WebFiles(int port, int gamePort, string root)
		{
			this.port = port;
			this.gamePort = gamePort;
			this.root = Path.GetFullPath(root);
		}

		public void Run()
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				byte[] body = Answer(context.Request.Url.AbsolutePath);
				context.Response.StatusCode = body != null ? 200 : 404;
				if (body != null)
				{
					context.Response.OutputStream.Write(body, 0, body.Length);
				}
				context.Response.Close();
			}
		}

		public byte[] Answer(string path)
		{
			if (path == "/serverlist.txt")
			{
				// SelectServerPanel.Parse skips the first line; ServerItem reads ten tab-separated fields:
				// number, id, name, ip, port, web api url, state (1 = open), is new, min version, [channels].
				return Encoding.UTF8.GetBytes("version\n1\t1\tLocal\t127.0.0.1\t" + gamePort + "\t\t1\t1\t0\t[]");
			}
			string file = Path.GetFullPath(Path.Combine(root, path.TrimStart('/')));
			if (!file.StartsWith(root))
			{
				return null;
			}
			if (Path.GetFileName(file) == "AnnouncentmentMd5List.txt")
			{
				StringBuilder list = new StringBuilder();
				foreach (string each in Directory.GetFiles(Path.GetDirectoryName(file)))
				{
					// Util.getFileMD5 writes the hash as upper-case hex without dashes.
					list.Append(Path.GetFileName(each) + "\t" + Convert.ToHexString(MD5.HashData(File.ReadAllBytes(each))) + "\n");
				}
				return Encoding.UTF8.GetBytes(list.ToString());
			}
			return File.Exists(file) ? File.ReadAllBytes(file) : null;
		}
	}
}
