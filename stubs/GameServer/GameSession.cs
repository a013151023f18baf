// Stand-in for the game's server: one client's connection, answering each request from its dispatch table.
// Each area's handlers are a part of this partial class in GameSession.<Area>.cs, registered from one line of the constructor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using CydaVik;
using rpc;

namespace GameServer
{
	/// <summary>
	/// One client's connection. Frames: a length prefix, the 2-byte protocol id, the body. The client writes its
	/// C2SProtocol id with ByteArray.WriteShort and reads the S2CProtocol id with BitConverter, so each side does the same here.
	/// </summary>
	public partial class GameSession
	{
		/// <summary>
		/// Every open connection, for the messages that one player's request sends to another.
		/// </summary>
		static readonly List<GameSession> live = new List<GameSession>();

		Stream stream;
		ServerAccount account;
		Dictionary<string, Action<byte[]>> handlers;
		Dictionary<C2SProtocol, Action<ByteArray>> rawHandlers = new Dictionary<C2SProtocol, Action<ByteArray>>();

		/// <summary>
		/// The role this connection plays, once one is entered.
		/// </summary>
		ServerRole Player { get { return account != null ? account.current : null; } }

		public GameSession(TcpClient client)
		{
			stream = client.GetStream();
			// request -> the handler that sends the reply the client's handler reads
			handlers = new Dictionary<string, Action<byte[]>>();
			On<C2S_DirectLogin>(DirectLogin);
			On<C2S_CreatePlayer>(CreatePlayer);
			On<C2S_DeletePlayer>(DeletePlayer);
			On<C2S_SelectPlayer>(SelectPlayer);
			On<C2S_UnlockCreatePlayer>(UnlockCreatePlayer);
			On<C2S_GetRoleDetailInfo>(GetRoleDetailInfo);
			On<C2S_LoginBySessionId>(LoginBySessionId);
			On<C2S_BackLogined>(request => { if (account != null) account.current = null; });
			On<C2S_Logout>(request => account = null);
			Items();
			Bag();
			Gm();
			Battle();
			Settings();
			Roles();
			Social();
			Arena();
			WorldBoss();
			CashCow();
			Tasks();
			Opening();
			TeamBoss();
			Society();
			Stars();
		}

		void On<T>(Action<T> handler)
		{
			handlers[typeof(T).FullName] = data => handler(ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(data)));
		}

		/// <summary>
		/// Seconds since 1970 in local time, as the client's GlobalManager counts them.
		/// </summary>
		static int Now()
		{
			return (int)(DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds;
		}

		/// <summary>
		/// A binary request: the body after the protocol id, read as the client's NetData wrote it.
		/// </summary>
		void OnRaw(C2SProtocol id, Action<ByteArray> handler)
		{
			rawHandlers[id] = handler;
		}

		public void Run()
		{
			lock (live) live.Add(this);
			try
			{
				byte[] frame;
				while ((frame = Frames.Read(stream)) != null)
				{
					Receive(frame);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("session closed: " + e.Message);
			}
			if (Player != null) lock (Player) Player.combat = null;
			// a player who quit leaves a team that isn't fighting (one that fought keeps it for the boxes' count)
			if (team != null && !team.fighting) LeaveTeam();
			lock (live) live.Remove(this);
			stream.Close();
		}

		void Receive(byte[] frame)
		{
			ByteArray bytes = new ByteArray(frame.Length);
			bytes.WriteBytes(frame);
			bytes.Position = 0;
			C2SProtocol id = (C2SProtocol)bytes.ReadShort();
			if (id == C2SProtocol.C2S_Ping)
			{
				SendRaw(S2CProtocol.S2C_Ping, new ByteArray());
			}
			else if (id == C2SProtocol.C2S_ProtoBufMsg)
			{
				// UnityNetWork.SendRPC: payrpc.Request{method = the message's full type name, serialized_request}
				payrpc.Request request = ProtoBuf.Serializer.Deserialize<payrpc.Request>(new MemoryStream(frame, 2, frame.Length - 2));
				Action<byte[]> handler;
				if (handlers.TryGetValue(request.method, out handler))
				{
					handler(request.serialized_request);
				}
				else
				{
					Console.WriteLine("no handler for " + request.method);
				}
			}
			else if (rawHandlers.ContainsKey(id))
			{
				rawHandlers[id](bytes);
			}
			else
			{
				Console.WriteLine("no handler for " + id);
			}
		}

		/// <summary>
		/// Protocol.ReceiveProtocol: S2C_ProtoBufMsg, then payrpc.Request{method = full type name, serialized_request}.
		/// </summary>
		void Send(object message)
		{
			MemoryStream inner = new MemoryStream();
			ProtoBuf.Serializer.NonGeneric.Serialize(inner, message);
			payrpc.Request request = new payrpc.Request();
			request.method = message.GetType().FullName;
			request.serialized_request = inner.ToArray();
			MemoryStream frame = new MemoryStream();
			frame.Write(BitConverter.GetBytes((short)S2CProtocol.S2C_ProtoBufMsg), 0, 2);
			ProtoBuf.Serializer.Serialize(frame, request);
			lock (stream) Frames.Write(stream, frame.ToArray());
		}

		void SendRaw(S2CProtocol id, ByteArray body)
		{
			byte[] data = body.GetAvailableData();
			byte[] frame = new byte[2 + data.Length];
			BitConverter.GetBytes((short)id).CopyTo(frame, 0);
			data.CopyTo(frame, 2);
			lock (stream) Frames.Write(stream, frame);
		}

		void DirectLogin(C2S_DirectLogin request)
		{
			account = ServerAccount.Login(request.account);
			Send(account.LoginReply());
		}

		/// <summary>
		/// GameClient.OnCreateRole reads: result byte, job byte, a 64-byte name, the 64-bit guid.
		/// </summary>
		void CreatePlayer(C2S_CreatePlayer request)
		{
			ServerRole role;
			ECreteRoleResult result = ServerAccount.CreateRole(account, request.playerName, request.playerJob, out role);
			byte[] name = new byte[64];
			byte[] text = System.Text.Encoding.UTF8.GetBytes(request.playerName ?? string.Empty);
			Array.Copy(text, name, Math.Min(text.Length, name.Length));
			ByteArray body = new ByteArray();
			body.WriteByte((byte)result);
			body.WriteByte((byte)request.playerJob);
			body.WriteBytes(name);
			body.WriteLong(role != null ? role.guid : 0);
			SendRaw(S2CProtocol.S2C_CreateRole, body);
		}

		/// <summary>
		/// GameClient.OnDeleteRole reads: 1 for done, then the role's guid.
		/// </summary>
		void DeletePlayer(C2S_DeletePlayer request)
		{
			ByteArray body = new ByteArray();
			body.WriteByte((byte)(ServerAccount.DeleteRole(account, request.playerGUID) ? 1 : 0));
			body.WriteLong(request.playerGUID);
			SendRaw(S2CProtocol.S2C_DeleteRole, body);
		}

		/// <summary>
		/// GameClient.OnBuyCreateRoleNum reads: the result byte (EBuyCreateRoleNumResult, as EUnlockCreatePlayerResult), then
		/// on success the open slots; a slot costs global_conf's CreateRoleNeedGoldMoney gems.
		/// </summary>
		void UnlockCreatePlayer(C2S_UnlockCreatePlayer request)
		{
			EUnlockCreatePlayerResult result = ServerAccount.UnlockCreateRole(account, (int)GlobalConf("CreateRoleNeedGoldMoney"));
			ByteArray body = new ByteArray();
			body.WriteByte((byte)result);
			if (result == EUnlockCreatePlayerResult.EUCR_Ok)
			{
				body.WriteInt(account.createRoleNum);
			}
			SendRaw(S2CProtocol.S2C_BuyCreateRoleNum, body);
		}

		void SelectPlayer(C2S_SelectPlayer request)
		{
			if (account != null)
			{
				account.current = account.roles.Find(r => r.guid == request.playerGUID);
			}
			SendAccountInfo(false);
			if (Player != null)
			{
				SendSkills();
				SendTeamBossTimes();
				ReturnHires(account);
			}
		}

		/// <summary>
		/// The reconnect after a drop: the session id that S2C_GetAccountInfo gave takes up the account and role again.
		/// </summary>
		void LoginBySessionId(C2S_LoginBySessionId request)
		{
			account = ServerAccount.FindBySession(request.sessionId);
			S2C_LoginBySessionId reply = new S2C_LoginBySessionId();
			reply.result = account != null && account.current != null ? ESessionLoginResult.ESLR_Ok : ESessionLoginResult.ESLR_SessionValid;
			Send(reply);
			if (reply.result == ESessionLoginResult.ESLR_Ok)
			{
				SendAccountInfo(true);
			}
		}

		void SendAccountInfo(bool reLogin)
		{
			S2C_GetAccountInfo reply = new S2C_GetAccountInfo();
			reply.protoData = new PlayerProtoDB();
			reply.bReLogin = reLogin;
			if (account != null && account.current != null)
			{
				reply.isValid = true;
				reply.sessionId = account.sessionId;
				reply.accountInfo = account.Info();
				reply.accountDetailInfo = account.DetailInfo();
				reply.accountDetailInfo.PetDisplayPos.AddRange(Formation().FindAll(idx => idx != 0));
				reply.protoData.tasks.AddRange(ServerAccount.TaskValues(account.current.taskValues));
			}
			Send(reply);
			EnterGuide();
			EnterTasks(reLogin);
			if (reply.isValid)
			{
				SendTower();
				S2C_AwardGetedChapterIds taken = new S2C_AwardGetedChapterIds();
				lock (Player)
					taken.awardGetedChapterIds.AddRange(Player.chapterAwards);
				Send(taken);
			}
		}

		void GetRoleDetailInfo(C2S_GetRoleDetailInfo request)
		{
			S2C_GetRoleDetailInfo reply = new S2C_GetRoleDetailInfo();
			if (Player != null)
			{
				reply.roleinfo = request.roleIdx == 0 ? Player.Info() : Player.partners.Find(pet => pet.Index == request.roleIdx);
				reply.Ok = reply.roleinfo != null;
			}
			Send(reply);
		}
	}
}
