/*
 * Keeps one shared network client, reached through instance, that owns a connection object and the
 * protocol handler fed by its events. StartNetWork builds both on the first call and subscribes
 * the handler to incoming data. StopNetWork closes and drops the connection, so the next start
 * rebuilds everything. The send methods turn packed NetData, raw bytes or protobuf messages into
 * bytes and hand them to the connection only while one exists. State queries read the connection's
 * current state, and a small ping state machine lets callers poll whether a network check has
 * finished.
 */
using UnityEngine;
using System.Net;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Net.Sockets;

using RetCode = System.Int16;
using RequestParameters = NetData;

namespace CydaVik
{
    /// <summary>
    /// 网络连接类
    /// </summary>
    public class UnityNetWork
    {
        static private UnityNetWork mInstance;

        private NConnect m_NetWork;
        private Protocol m_protocol;


        private string m_strIPAddress = "192.168.0.110";
        private int m_nPort = 5665;

        private string m_strResAddress = string.Empty;  // 资源服务器IP
        private string m_strServerListUrl;

        private string m_strUpdateUrl;   // 客户端更新url
        private string m_strAnnouncementUrl = string.Empty;  // 公告url
        
        private string m_strServerListBackupIP = string.Empty;

        public NetPingState m_curNetPing = NetPingState.none;
        private string m_strErrorFtp = string.Empty;
        private bool m_bInitiativeDrop = false;

        public UnityNetWork()
        {
        }

        /// <summary>
        /// Created on the first read and returned unchanged afterwards; StopNetWork does not clear
        /// it, so the same object is reused across restarts.
        /// </summary>
        static public UnityNetWork instance
        {
            get
            {
                //创建实例
                if (mInstance == null)
                {
                    mInstance = new UnityNetWork();
                }

                return mInstance;
            }
        }
        public Protocol MyProtocol
        {
            get { return m_protocol; }
        }

        public string IPAddress
        {
            get { return m_strIPAddress; }
            set { m_strIPAddress = value; }
        }

        public int Port
        {
            get { return m_nPort; }
            set { m_nPort = value; }
        }

        public string ResAddress
        {
            get { return m_strResAddress; }
            set { m_strResAddress = value; }
        }

        public string ServerListUrl
        {
            set {  m_strServerListUrl = value; }
            get {  return m_strServerListUrl; }
        }

        public string UpdateUrl
        {
            set { m_strUpdateUrl = value; }
            get { return m_strUpdateUrl; }
        }

        public string AnnouncementUrl
        {
            set { m_strAnnouncementUrl = value; }
            get { return m_strAnnouncementUrl; }
        }

        public string ServerListBackupIP
        {
            set { m_strServerListBackupIP = value; }
            get { return m_strServerListBackupIP; }
        }

        public string ErrorFtp
        {
            set { m_strErrorFtp = value; }
            get { return m_strErrorFtp; }
        }

        /// <summary>
        /// Polled handshake. The first call moves none to ping and returns false, and calls while
        /// still ping also return false. Once other code sets m_curNetPing to over, the next call
        /// returns true and resets the state to none, so a later poll starts a new check.
        /// </summary>
        public bool IsNetWorkAvailable()
        {
            if (m_curNetPing == NetPingState.none)
            {
                m_curNetPing = NetPingState.ping;
            }
            else if (m_curNetPing == NetPingState.over)
            {
                m_curNetPing = NetPingState.none;
                return true;
            }
            return false;
        }

        public bool IsInitiativeDrop
        {
            set { m_bInitiativeDrop = value; }
            get { return m_bInitiativeDrop; }
        }

        /// <summary>
        /// On first use it creates and initializes the protocol handler, then creates the
        /// connection, starts connecting and hooks ReceiveProtocol to its event. The hook is added
        /// only in this branch, so reconnecting the existing connection keeps a single
        /// subscription. Later calls only restart connecting when the state is not net_working.
        /// </summary>
        public void StartNetWork()
        {
            if (m_NetWork == null)
            {
                m_protocol = new Protocol();

                m_protocol.InitProtocolEvery();

                m_NetWork = new NConnect(m_strIPAddress, m_nPort);
                m_NetWork.StartConnect();

                m_NetWork.m_NetEvent += m_protocol.ReceiveProtocol;
            }
            else if (!instance.IsNetConnect())
            {
                m_NetWork.StartConnect();            
            }
        }          

        /// <summary>
        /// Nulling the field makes the next StartNetWork build a new Protocol and connection.
        /// m_protocol is left in place, so MyProtocol keeps returning the old handler until then.
        /// </summary>
        public void StopNetWork()
        {
            if (m_NetWork != null)
            {
                m_NetWork.CloseConnect();
                m_NetWork = null;
            }
        }
        public void SendData(byte[] byData)
        {
            if (m_NetWork != null)
            {
                m_NetWork.SendToServer(byData);
            }
        }

        /// <summary>
        /// Like the byte overload, this drops the message when no connection exists, and in that
        /// case it is not even packed.
        /// </summary>
        public void SendData(NetData netData)
        {
            if (m_NetWork != null)
            {
                ByteArray ba = netData.Pack();
                m_NetWork.SendToServer(ba.GetAvailableData());
            }
        }

        /// <summary>
        /// Reports net_none when no connection object exists, which separates the not-started and
        /// stopped cases from the connection's own states.
        /// </summary>
        public eNetState GetCurNetState
        {
            get
            {
                if (m_NetWork != null)
                {
                    return m_NetWork.CurNetState;
                }
                return eNetState.net_none;
            }
        }

        public bool IsStartConnecting()
        {
            return m_NetWork != null && m_NetWork.IsStartConnecting();
        }

        public bool IsNetConnect()
        {
            if (m_NetWork != null && m_NetWork.CurNetState == eNetState.net_working)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A missing connection counts the same as a dropped one. This is true before the first
        /// StartNetWork and after StopNetWork, while IsNetConnect is false in both cases.
        /// </summary>
        public bool IsNetDropped()
        {
            if (m_NetWork == null)
            {
                return true;
            }
            else if (m_NetWork.CurNetState == eNetState.net_dropped)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Serializes rpc with protobuf and wraps the bytes in a payrpc.Request whose method is
        /// rpc.ToString(). Unless the type overrides ToString, that is the full type name, such as
        /// payrpc.PC2S_Login. The frame sent is two bytes from WriteShort(1), followed directly by
        /// the serialized Request with no length field, and it goes through the shared instance
        /// rather than this object.
        /// </summary>
        public void SendRPC<T>(T rpc)
        {
            MemoryStream response = new MemoryStream();
            MemoryStream ms = new MemoryStream();
            ProtoBuf.Serializer.Serialize(ms, rpc);

            payrpc.Request rt = new payrpc.Request();
            rt.method = rpc.ToString();
            rt.serialized_request = ms.ToArray();
            
            ByteArray ba = new ByteArray();
            // Only the first two bytes of the ByteArray's buffer are copied, which hold the short
            // just written in whatever byte order ByteArray uses.
            ba.WriteShort(1);
            response.Write(ba.Data, 0, 2);

            ProtoBuf.Serializer.Serialize(response, rt);

            UnityNetWork.instance.SendData(response.ToArray());

            ms.Close();
            response.Close();
        }
    }
}
