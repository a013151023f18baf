using System;
using System.IO;
using System.Net.Sockets;
using CydaVik;
using Xunit;

namespace Game.Tests
{
	public class ServerTests
	{
		[Fact]
		public void CreatedRoleIsListedAtTheNextLoginAndATakenNameIsRefused()
		{
			var server = new GameServer.GameListener(0);
			server.Start();

			var first = new Client(server.port);
			first.Send(new rpc.C2S_DirectLogin { ServerID = 1, account = "ann" });
			Assert.Empty(first.Receive<rpc.S2C_Login>().loginroleinfo);
			first.Send(new rpc.C2S_CreatePlayer { playerName = "Hero", playerJob = rpc.ERoleJob.ERJ_Sniper });
			ByteArray created = first.ReceiveRaw(S2CProtocol.S2C_CreateRole);
			Assert.Equal(ECreteRoleResult.ECR_Ok, (ECreteRoleResult)created.ReadByte());

			var second = new Client(server.port);
			second.Send(new rpc.C2S_DirectLogin { ServerID = 1, account = "ann" });
			rpc.LoginRetRoleInfo role = Assert.Single(second.Receive<rpc.S2C_Login>().loginroleinfo);
			Assert.Equal("Hero", role.name);
			Assert.Equal(rpc.ERoleJob.ERJ_Sniper, role.job);

			second.Send(new rpc.C2S_CreatePlayer { playerName = "Hero", playerJob = rpc.ERoleJob.ERJ_Frigate });
			ByteArray refused = second.ReceiveRaw(S2CProtocol.S2C_CreateRole);
			Assert.Equal(ECreteRoleResult.ECR_NameIsExist, (ECreteRoleResult)refused.ReadByte());
		}

		/// <summary>
		/// The client's side: frames as CydaVik.NConnect cuts them (2-byte little-endian length, then the message),
		/// requests packed as UnityNetWork.SendRPC does, replies read as Protocol.ReceiveProtocol does.
		/// </summary>
		class Client
		{
			NetworkStream stream;

			public Client(int port)
			{
				stream = new TcpClient("127.0.0.1", port).GetStream();
			}

			public void Send<T>(T message)
			{
				var inner = new MemoryStream();
				ProtoBuf.Serializer.Serialize(inner, message);
				var request = new MemoryStream();
				ProtoBuf.Serializer.Serialize(request, new payrpc.Request { method = message.ToString(), serialized_request = inner.ToArray() });
				NetData data = NetData.NewNetData(C2SProtocol.C2S_ProtoBufMsg);
				data.PutBytes(request.ToArray());
				byte[] frame = data.Pack().GetAvailableData();
				stream.Write(BitConverter.GetBytes((ushort)frame.Length));
				stream.Write(frame);
			}

			public T Receive<T>()
			{
				byte[] data = Next(S2CProtocol.S2C_ProtoBufMsg);
				var request = ProtoBuf.Serializer.Deserialize<payrpc.Request>(new MemoryStream(data, 2, data.Length - 2));
				Assert.Equal(typeof(T).FullName, request.method);
				return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(request.serialized_request));
			}

			public ByteArray ReceiveRaw(S2CProtocol id)
			{
				byte[] data = Next(id);
				var bytes = new ByteArray(data.Length);
				bytes.WriteBytes(data);
				bytes.Position = 2;
				return bytes;
			}

			byte[] Next(S2CProtocol id)
			{
				var length = new byte[2];
				stream.ReadExactly(length);
				var data = new byte[BitConverter.ToUInt16(length)];
				stream.ReadExactly(data);
				Assert.Equal(id, (S2CProtocol)BitConverter.ToInt16(data, 0));
				return data;
			}
		}
	}
}
