using System;
using System.Net.Sockets;
using System.Threading;

namespace CydaVik
{
	/// <summary>
	/// The TCP connection to the game server. Frame layout, both directions: a 2-byte little-endian
	/// unsigned length, counting the bytes that follow it (never itself), then the message: the
	/// 2-byte little-endian protocol id (C2SProtocol/S2CProtocol) and its body. A message is at
	/// most KNetDefine.m_NetBufLen (65535) bytes. A receive thread cuts the stream into frames and
	/// raises m_NetEvent with each message (id and body, without the length).
	/// </summary>
	public class NConnect
	{
		public event EventHandler<NetEventHandle> m_NetEvent;

		private string m_strIP;
		private int m_nPort;
		private Socket m_Socket;
		private bool m_bStartConnecting;
		private volatile eNetState m_eNetState = eNetState.net_none;
		private readonly object m_SendLock = new object();

		public NConnect(string ip, int port)
		{
			m_strIP = ip;
			m_nPort = port;
		}

		public eNetState CurNetState
		{
			get { return m_eNetState; }
		}

		public bool IsStartConnecting()
		{
			return m_bStartConnecting;
		}

		/// <summary>
		/// Connects in the background. The outcome moves InitGame on: Init_ConnectGameServerSuccess
		/// with the state net_working, or Init_ConnectGameServerFailed with net_exception.
		/// </summary>
		public void StartConnect()
		{
			CloseSocket();
			m_eNetState = eNetState.net_none;
			m_bStartConnecting = true;
			Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
			socket.NoDelay = true;
			m_Socket = socket;
			try
			{
				socket.BeginConnect(m_strIP, m_nPort, OnConnect, socket);
			}
			catch (Exception)
			{
				OnConnectResult(socket, false);
			}
		}

		private void OnConnect(IAsyncResult ar)
		{
			Socket socket = (Socket)ar.AsyncState;
			bool ok;
			try
			{
				socket.EndConnect(ar);
				ok = true;
			}
			catch (Exception)
			{
				ok = false;
			}
			OnConnectResult(socket, ok);
		}

		private void OnConnectResult(Socket socket, bool ok)
		{
			if (socket != m_Socket)
				return;
			m_eNetState = ok ? eNetState.net_working : eNetState.net_exception;
			m_bStartConnecting = false;
			if (ok)
			{
				Thread thread = new Thread(ReceiveLoop);
				thread.IsBackground = true;
				thread.Start(socket);
			}
			Global.initState = ok ? InitState.Init_ConnectGameServerSuccess : InitState.Init_ConnectGameServerFailed;
		}

		private void ReceiveLoop(object state)
		{
			Socket socket = (Socket)state;
			byte[] pending = new byte[KNetDefine.m_NetBufLen + 2];
			int count = 0;
			try
			{
				while (true)
				{
					int read = socket.Receive(pending, count, pending.Length - count, SocketFlags.None);
					if (read <= 0)
						break;
					count += read;
					int offset = 0;
					while (count - offset >= 2)
					{
						int size = pending[offset] | (pending[offset + 1] << 8);
						if (count - offset - 2 < size)
							break;
						byte[] message = new byte[size];
						Buffer.BlockCopy(pending, offset + 2, message, 0, size);
						offset += 2 + size;
						EventHandler<NetEventHandle> handler = m_NetEvent;
						if (handler != null)
							handler(this, new NetEventHandle(message, (ushort)size));
					}
					Buffer.BlockCopy(pending, offset, pending, 0, count - offset);
					count -= offset;
				}
			}
			catch (Exception)
			{
			}
			if (socket == m_Socket)
				m_eNetState = eNetState.net_dropped;
		}

		public void SendToServer(byte[] data)
		{
			Socket socket = m_Socket;
			if (socket == null || m_eNetState != eNetState.net_working || data.Length > KNetDefine.m_NetBufLen)
				return;
			byte[] frame = new byte[data.Length + 2];
			frame[0] = (byte)data.Length;
			frame[1] = (byte)(data.Length >> 8);
			Buffer.BlockCopy(data, 0, frame, 2, data.Length);
			try
			{
				lock (m_SendLock)
				{
					socket.Send(frame);
				}
			}
			catch (Exception)
			{
				if (socket == m_Socket)
					m_eNetState = eNetState.net_dropped;
			}
		}

		public void CloseConnect()
		{
			CloseSocket();
			m_bStartConnecting = false;
			m_eNetState = eNetState.net_none;
		}

		private void CloseSocket()
		{
			Socket socket = m_Socket;
			m_Socket = null;
			if (socket == null)
				return;
			try
			{
				socket.Shutdown(SocketShutdown.Both);
			}
			catch (Exception)
			{
			}
			socket.Close();
		}
	}
}
