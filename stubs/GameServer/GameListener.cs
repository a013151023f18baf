// Stand-in for the game's server: the game socket, one thread per client (GameSession) answering each request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CydaVik;
using rpc;

namespace GameServer
{
	public class GameListener
	{
		public int port;
		TcpListener listener;

		public GameListener(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		/// <summary>
		/// Binds at once (port 0 takes a free port, written back to port) and accepts on a background thread.
		/// </summary>
		public void Start()
		{
			listener.Start();
			port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Thread accept = new Thread(() =>
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					Thread session = new Thread(new GameSession(client).Run);
					session.IsBackground = true;
					session.Start();
				}
			});
			accept.IsBackground = true;
			accept.Start();
		}
	}
}

namespace GameServer
{
	/// <summary>
	/// The frame of CydaVik.NConnect: a 2-byte length of the message (id and body), then the message.
	/// </summary>
	public static class Frames
	{
		public static byte[] Read(Stream stream)
		{
			byte[] head = ReadExactly(stream, 2);
			return head == null ? null : ReadExactly(stream, BitConverter.ToUInt16(head, 0));
		}

		static byte[] ReadExactly(Stream stream, int count)
		{
			byte[] data = new byte[count];
			for (int read = 0, n; read < count; read += n)
			{
				if ((n = stream.Read(data, read, count - read)) == 0)
				{
					return null;
				}
			}
			return data;
		}

		public static void Write(Stream stream, byte[] message)
		{
			stream.Write(BitConverter.GetBytes((ushort)message.Length), 0, 2);
			stream.Write(message, 0, message.Length);
		}
	}
}
