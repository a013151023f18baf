using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CydaVik;
using Xunit;

namespace Game.Tests
{
	public class NetTests
	{
		// What a server puts on the wire: 2-byte little-endian length of what follows, then the message.
		static byte[] Frame(byte[] message)
		{
			byte[] frame = new byte[message.Length + 2];
			frame[0] = (byte)message.Length;
			frame[1] = (byte)(message.Length >> 8);
			Array.Copy(message, 0, frame, 2, message.Length);
			return frame;
		}

		static byte[] ProtoBufMessage(object msg)
		{
			MemoryStream body = new MemoryStream();
			ProtoBuf.Serializer.Serialize(body, msg);
			payrpc.Request request = new payrpc.Request { method = msg.ToString(), serialized_request = body.ToArray() };
			MemoryStream message = new MemoryStream();
			message.Write(BitConverter.GetBytes((short)S2CProtocol.S2C_ProtoBufMsg), 0, 2);
			ProtoBuf.Serializer.Serialize(message, request);
			return message.ToArray();
		}

		[Fact]
		public void ProtoBufReplyReachesItsRegisteredHandler()
		{
			byte[] message = ProtoBufMessage(new rpc.s2c_account_base { GoldMoney = 4321 });
			Protocol protocol = new Protocol();
			protocol.InitProtocolEvery();

			protocol.ReceiveProtocol(null, new NetEventHandle(message, (ushort)message.Length));
			protocol.AnalyzeProtocol();

			Assert.Equal(4321, Account.instance.mGoldMoney);
		}

		[Fact]
		public void NetDataReadsBackInOrder()
		{
			NetData data = NetData.NewNetData(C2SProtocol.C2S_Logout);
			data.PutByte(7);
			data.PutShort(-2);
			data.PutInt(123456);
			data.PutLong(1L << 40);
			data.PutString("名字");
			ByteArray ba = new ByteArray();
			ba.WriteBytes(data.Pack().GetAvailableData());
			ba.Position = 0;

			Assert.Equal((short)C2SProtocol.C2S_Logout, BitConverter.ToInt16(ba.Data, 0));
			Assert.Equal((short)C2SProtocol.C2S_Logout, ba.ReadShort());
			Assert.Equal(7, ba.ReadByte());
			Assert.Equal(-2, ba.ReadShort());
			Assert.Equal(123456, ba.ReadInt());
			Assert.Equal(1L << 40, ba.ReadInt64());
			Assert.Equal("名字", ba.ReadUTFBytes(ba.ReadInt()));
			Assert.Throws<IndexOutOfRangeException>(() => ba.ReadByte());
		}

		[Fact]
		public void NConnectSendsOneFrameAndCutsTwoFramesFromOneRead()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			NConnect connect = new NConnect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			InitState before = Global.initState;
			List<byte[]> received = new List<byte[]>();
			connect.m_NetEvent += (src, e) => { lock (received) received.Add(e.Buffer); };
			connect.StartConnect();
			using (Socket server = listener.AcceptSocket())
			{
				SpinWait.SpinUntil(() => Global.initState == InitState.Init_ConnectGameServerSuccess, 5000);
				Assert.Equal(eNetState.net_working, connect.CurNetState);

				connect.SendToServer(new byte[] { 1, 0, 9, 8, 7 });
				byte[] got = new byte[7];
				int n = 0;
				while (n < 7) n += server.Receive(got, n, 7 - n, SocketFlags.None);
				Assert.Equal(Frame(new byte[] { 1, 0, 9, 8, 7 }), got);

				byte[] first = Frame(new byte[] { 2, 0, 1 });
				byte[] second = Frame(new byte[] { 3, 0 });
				byte[] both = new byte[first.Length + second.Length];
				first.CopyTo(both, 0);
				second.CopyTo(both, first.Length);
				server.Send(both);
				SpinWait.SpinUntil(() => { lock (received) return received.Count == 2; }, 5000);
				Assert.Equal(new byte[] { 2, 0, 1 }, received[0]);
				Assert.Equal(new byte[] { 3, 0 }, received[1]);

				server.Shutdown(SocketShutdown.Both);
				SpinWait.SpinUntil(() => connect.CurNetState == eNetState.net_dropped, 5000);
				Assert.Equal(eNetState.net_dropped, connect.CurNetState);
			}
			connect.CloseConnect();
			listener.Stop();
			Global.initState = before;
		}
	}
}
