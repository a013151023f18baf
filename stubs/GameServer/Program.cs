// Stand-in for the game's server: the HTTP files the client fetches and the game socket, on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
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
	/// announcement/AnnouncentmentMd5List.txt, the name and MD5 of each announcement file, and the resource updates:
	/// VERSION/resVersion.txt names the newest resource version for the package version VERSION (VersionUrl's folder),
	/// res/VERSION/resEdition.txt lists that version's package and files (name, path, MD5, size a line; ResourceUrl).
	/// </summary>
	public class WebFiles
	{
		public int port;
		public int gamePort;
		public string root;
		/// <summary>
		/// The update packages made at start-up, by full path.
		/// </summary>
		Dictionary<string, byte[]> made = new Dictionary<string, byte[]>();

		public WebFiles(int port, int gamePort, string root)
		{
			this.port = port;
			this.gamePort = gamePort;
			this.root = Path.GetFullPath(root);
			string updates = Path.Combine(this.root, "update");
			foreach (string folder in Directory.Exists(updates) ? Directory.GetDirectories(updates) : new string[0])
			{
				MakeUpdate(Path.GetFileName(folder), folder);
			}
		}

		/// <summary>
		/// The package of one resource version, made from the tables in update/VERSION/: each holds a header and the rows
		/// that change, put over the client's table of the same path (Assets/Resources/), replacing the row of the same
		/// first column or added at the end. Served as res/VERSION/res_VERSION.zip with its resEdition.txt.
		/// </summary>
		void MakeUpdate(string version, string folder)
		{
			MemoryStream zip = new MemoryStream();
			StringBuilder files = new StringBuilder();
			using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
			{
				foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
				{
					string name = Path.GetRelativePath(folder, file).Replace('\\', '/');
					List<string> rows = new List<string>(File.ReadAllLines(Path.Combine(UnityEngine.Application.dataPath, "Resources", name)));
					string[] changes = File.ReadAllLines(file);
					for (int i = 1; i < changes.Length; i++)
					{
						string key = changes[i].Split('\t')[0] + "\t";
						int at = rows.FindIndex(row => row.StartsWith(key));
						if (at >= 0) rows[at] = changes[i]; else rows.Add(changes[i]);
					}
					byte[] data = Encoding.UTF8.GetBytes(string.Join("\n", rows) + "\n");
					using (Stream entry = archive.CreateEntry(name).Open())
					{
						entry.Write(data, 0, data.Length);
					}
					files.Append(name + "\t" + name + "\t" + Convert.ToHexString(MD5.HashData(data)) + "\t" + data.Length + "\n");
				}
			}
			byte[] package = zip.ToArray();
			string zipName = "res_" + version + ".zip";
			made[Path.Combine(root, "res", version, zipName)] = package;
			made[Path.Combine(root, "res", version, "resEdition.txt")] = Encoding.UTF8.GetBytes(
				zipName + "\t" + version + "/" + zipName + "\t" + Convert.ToHexString(MD5.HashData(package)) + "\t" + package.Length + "\n" + files);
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
			if (made.ContainsKey(file))
			{
				return made[file];
			}
			return File.Exists(file) ? File.ReadAllBytes(file) : null;
		}
	}
}
