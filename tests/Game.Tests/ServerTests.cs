/*
 * Starts the GameServer listener and talks to it over real connections through Client, which packs
 * requests the way the game client does and reads replies by their protocol id. One account logs
 * in twice on separate connections, to check that a created role is listed at the next login and
 * that a repeated name is refused.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using CydaVik;
using Xunit;

namespace Game.Tests
{
	public class ServerTests
	{
		[Fact]
		public void CreatedRoleIsListedAtTheNextLoginAndATakenNameIsRefused()
		{
			// Port 0 lets the system choose a free port, read back from server.port.
			var server = new GameServer.GameListener(0);
			server.Start();

			var first = new Client(server.port);
			first.Send(new rpc.C2S_DirectLogin { ServerID = 1, account = "ann" });
			Assert.Empty(first.Receive<rpc.S2C_Login>().loginroleinfo);
			first.Send(new rpc.C2S_CreatePlayer { playerName = "Hero", playerJob = rpc.ERoleJob.ERJ_Sniper });
			// The create-role reply is not protobuf: its result is the single byte after the
			// 2-byte protocol id.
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
		/// The client's connection (NConnect); requests packed as UnityNetWork.SendRPC does, replies read as
		/// Protocol.ReceiveProtocol does.
		/// </summary>
		internal class Client
		{
			NConnect connect;
			/// <summary>
			/// Filled from the connection's network event; the readers take from it with a timeout.
			/// </summary>
			BlockingCollection<byte[]> received = new BlockingCollection<byte[]>();

			public Client(int port)
			{
				connect = new NConnect("127.0.0.1", port);
				connect.m_NetEvent += (src, e) => received.Add(e.Buffer);
				connect.StartConnect();
				// Waits up to 5 s for the working state, and fails the test otherwise.
				Assert.True(SpinWait.SpinUntil(() => connect.CurNetState == eNetState.net_working, 5000));
			}

			public void Send<T>(T message)
			{
				var inner = new MemoryStream();
				ProtoBuf.Serializer.Serialize(inner, message);
				var request = new MemoryStream();
				// Two layers: the message's own bytes go inside a payrpc.Request whose method is
				// message.ToString(), which the reading side compares with a type's full name.
				ProtoBuf.Serializer.Serialize(request, new payrpc.Request { method = message.ToString(), serialized_request = inner.ToArray() });
				NetData data = NetData.NewNetData(C2SProtocol.C2S_ProtoBufMsg);
				data.PutBytes(request.ToArray());
				connect.SendToServer(data.Pack().GetAvailableData());
			}

			public void Close()
			{
				connect.CloseConnect();
			}

			public T Receive<T>()
			{
				byte[] data = Next(S2CProtocol.S2C_ProtoBufMsg);
				// The first 2 bytes are the protocol id, skipped here.
				var request = ProtoBuf.Serializer.Deserialize<payrpc.Request>(new MemoryStream(data, 2, data.Length - 2));
				Assert.Equal(typeof(T).FullName, request.method);
				return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(request.serialized_request));
			}

			/// <summary>The next protobuf message of type T, others passed over, while the game's frames run on.</summary>
			public T Wait<T>()
			{
				// 300 rounds of one 1/30 s frame give about 10 s of game time before the
				// TimeoutException. Messages of other types are taken and dropped.
				for (int i = 0; i < 300; i++)
				{
					byte[] data;
					while (received.TryTake(out data))
					{
						var request = BitConverter.ToInt16(data, 0) == (short)S2CProtocol.S2C_ProtoBufMsg ? ProtoBuf.Serializer.Deserialize<payrpc.Request>(new MemoryStream(data, 2, data.Length - 2)) : null;
						if (request != null && request.method == typeof(T).FullName)
							return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(request.serialized_request));
					}
					UnityEngine.Engine.Run(1f / 30);
				}
				throw new TimeoutException(typeof(T).Name);
			}

			public ByteArray ReceiveRaw(S2CProtocol id)
			{
				byte[] data = Next(id);
				var bytes = new ByteArray(data.Length);
				bytes.WriteBytes(data);
				// Position 2 skips the protocol id, so the first read gets the payload.
				bytes.Position = 2;
				return bytes;
			}

			byte[] Next(S2CProtocol id)
			{
				byte[] data;
				// Unlike Wait, nothing is skipped: the test fails if no message arrives within 5 s
				// or if the next one has another id.
				Assert.True(received.TryTake(out data, 5000));
				Assert.Equal(id, (S2CProtocol)BitConverter.ToInt16(data, 0));
				return data;
			}
		}
	}
}
