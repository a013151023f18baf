/*
 * Builds a C2S_Chat packet from the channel type, channel id, text and option, sends it through
 * UnityNetWork, and logs any exception instead of rethrowing it, so callers never see a failure.
 */
using System;
using CydaVik;
using rpc;

/// <summary>
/// 发送聊天：C2S_Chat 依次带频道、频道ID（私聊为对方GUID）、内容、选项（弹幕类型或队伍标记）。回来的消息由 ChatMsgManager.OnSendChat 接收。
/// </summary>
public class ChatMessageCall
{
	private static ChatMessageCall mInstance;
	public static ChatMessageCall Instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new ChatMessageCall();
			return mInstance;
		}
	}

	public void SendChatMsg(ChannelType ct, long channelId, string msg, int option)
	{
		try
		{
			NetData data = NetData.NewNetData(C2SProtocol.C2S_Chat);
			// The put order is the packet layout: int, long, string, int.
			data.PutInt((int)ct);
			data.PutLong(channelId);
			data.PutString(msg);
			data.PutInt(option);
			UnityNetWork.instance.SendData(data);
		}
		catch (Exception err)
		{
			Global.LogError("SendChatMsg: " + err.Message);
		}
	}
}
