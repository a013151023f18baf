/*
 * Receives raw server packets, checks their length and queues them on a ProtocolEvent for later
 * dispatch. InitProtocolEvery must run first because it creates the event object. ReceiveProtocol
 * reads the leading 2-byte message id. ProtoBuf messages are decoded on the spot and queued with
 * their instance; all other messages are queued as raw bytes. AnalyzeProtocol drains one queued
 * message per call. When at least one message is drained, it refreshes a timestamp that
 * IsNeedReconnect uses as a 60-second idle watchdog between StartTime and EndTime.
 */
using System;
using CydaVik;
using UnityEngine;
using System.IO;
using ProtoBuf;

/// <summary>
/// Net消息处理
/// </summary>
namespace CydaVik
{
    /// <summary>
    /// 增加事件处理类
    /// </summary>
    public class NetEventHandle : System.EventArgs
    {
        /// <summary>
        /// Buffer may be larger than the valid data, so readers must go by m_usSize and not by
        /// m_byReceive.Length.
        /// </summary>
        private byte[] m_byReceive;
        private ushort m_usSize;

        public NetEventHandle(byte[] byData, ushort usSize)
        {
            m_byReceive = byData;
            m_usSize = usSize;
        }

        public byte[] Buffer
        {
            get
            {
                return m_byReceive;
            }
        }

        public ushort BufSize
        {
            get
            {
                return m_usSize;
            }
        }
    }

    /// <summary>
    /// 协议定义类(协议的接收处理)
    /// </summary>
    public class Protocol
    {
        /// <summary>
        /// Null until InitProtocolEvery runs; AnalyzeProtocol returns early while it is null.
        /// </summary>
        private ProtocolEvent mEvent = null;
        /// <summary>
        /// Game time in seconds, from Time.time, when a message was last dispatched or when
        /// StartTime was called.
        /// </summary>
        private float mfLastAnalyzeTime = 0.0f;

        private bool mIsStart;

        public Protocol()
        {
            
        }

		public void InitProtocolEvery()
		{
            mEvent = new ProtocolEvent();
		}

        public ProtocolEvent MyEvent
        {
            get
            {
                return mEvent;
            }
        }

        public void StartTime()
        {
            mIsStart = true;
            // Resetting the timestamp here stops a stale value from an earlier session from
            // tripping IsNeedReconnect as soon as it starts.
            mfLastAnalyzeTime = Time.time;
        }
        public void EndTime()
        {
            mIsStart = false;
        }
        /// <summary>
        /// 获取距离上次解析时刻的时间
        /// </summary>
        /// <returns></returns>
        public float GetLastAnalyzeTime()
        {
            return Time.time - mfLastAnalyzeTime;
        } 

        /// <summary>
        /// 获取是否需要重连
        /// </summary>
        /// <returns></returns>
        public bool IsNeedReconnect()
        {
            // For example, after StartTime at 100s with the last dispatch at 130s, a check at 191s
            // gives 61 > 60 and returns true; after EndTime it is always false.
            if(mIsStart && (Time.time - mfLastAnalyzeTime) > 60.0f)
            {
                 return true;
            }
            return false;
        }

        public void AnalyzeProtocol()
        {
            if (mEvent == null)
                return;
            // Only one message is handled per call, and the idle timer moves forward only when the
            // queue actually had a message.
            if (mEvent.ProcessProtocolMsg())
                mfLastAnalyzeTime = Time.time;
        }

        public void ReceiveProtocol(System.Object src, NetEventHandle mea)
        {
            ushort usDataLen = mea.BufSize;
            // At least 2 bytes are needed for the message id.
            if (usDataLen < 2 || usDataLen > KNetDefine.m_NetBufLen)
                return ;
            if (mea.Buffer == null || usDataLen > mea.Buffer.Length)
                return ;

            // The copy detaches the queued data from mea.Buffer, so later writes to that buffer
            // cannot change messages still waiting in the queue.
            byte[] arrRecBuf = new byte[usDataLen];// 从网络中读到的数据 
            Array.Copy(mea.Buffer, arrRecBuf, usDataLen);

			// The id is read in the platform's byte order from the first 2 bytes.
			S2CProtocol sSubTitle = (S2CProtocol)BitConverter.ToInt16(arrRecBuf, 0);
            
            if (sSubTitle == S2CProtocol.S2C_ProtoBufMsg)
            {
                // The ProtoBuf envelope starts right after the 2-byte id and runs to the end of
                // the packet.
                MemoryStream stream = new MemoryStream(arrRecBuf, 2, arrRecBuf.Length - 2);
                payrpc.Request request = ProtoBuf.Serializer.Deserialize<payrpc.Request>(stream);
                stream.Close();

                MemoryStream messageDataStream = new MemoryStream(request.serialized_request, 0, request.serialized_request.Length);
                // request.method serves as both the handler key and the type name given to
                // Type.GetType, so a registered name must also resolve to the message type.
                if (mEvent.HasProtoBufMsg(request.method))
                {
                    object instance = ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(messageDataStream, null, Type.GetType(request.method));
                    if (instance != null)
                    {
                        // The raw packet is kept along with the decoded instance, but
                        // ProtocolEvent dispatches ProtoBuf messages by name and instance only.
                        mEvent.EnqueueProtocolMsg(sSubTitle, arrRecBuf, request.method, instance);
                    }
                    else
                    {
                        Debug.LogWarning("ProtoBuf Deserialize failure.");
                    }
                }
                else
                {
                    // Messages with no registered handler are logged and dropped before they reach
                    // the queue.
                    Global.Log("不明ProtoBuf协议:[" + request.method + "]");
                }
                messageDataStream.Close();
            }
            else
                mEvent.EnqueueProtocolMsg(sSubTitle, arrRecBuf);
        }


    }
}
