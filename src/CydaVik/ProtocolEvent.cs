/*
 * Routes server messages by their leading 2-byte id. Incoming packets wait in a locked queue
 * through EnqueueProtocolMsg. ProcessProtocolMsg takes one out per call and sends it to the text
 * parser, the remote script call, a ProtoBuf handler looked up by method name, or a binary handler
 * looked up by id. OnEvent is a direct path that skips the queue and ignores ProtoBuf ids. The
 * text format describes itself: a message name followed by typed values. The handler dictionaries
 * and the queue must exist before any method here is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CydaVik;
using ProtoBuf;

namespace CydaVik
{
    public partial class ProtocolEvent
    {
        /// <summary>
        /// The handler receives a ByteArray already positioned past the 2-byte id.
        /// </summary>
        private delegate void ProtocolHandler(ByteArray bytes);
        public delegate void TextProtocolHandler(string name, List<TextProtocolData> dataList);
        /// <summary>
        /// data always holds the full packet, including the id; name and msg are set only for
        /// ProtoBuf messages.
        /// </summary>
        private class ProtocolMsg
        {
            public S2CProtocol type;
            public byte[] data;
            public string name;	// rpc function name
            public object msg;	// proto buf message
        }
        private Dictionary<S2CProtocol, ProtocolHandler> mProtocols;
        public Dictionary<string, TextProtocolHandler> mTextProtocols;
        private delegate void ProtoBufHandler(object instance);
        private Dictionary<string, ProtoBufHandler> mProtoBufHandlers;
        private Queue<ProtocolMsg> ProtocolMsgs;
        public bool HasProtoBufMsg(string name)
        {
            return mProtoBufHandlers.ContainsKey(name);
        }
        public void EnqueueProtocolMsg(S2CProtocol type, byte[] data, string name = null, object msg = null)
        {
            ProtocolMsg tmp = new ProtocolMsg();
            tmp.type = type;
            tmp.data = data;
            tmp.name = name;	// rpc function name
            tmp.msg = msg;	// proto buf message
            // The lock guards the queue so enqueue and dequeue can be called from different
            // threads.
            lock (ProtocolMsgs)
            {
                ProtocolMsgs.Enqueue(tmp);
            }
        }
        /// <summary>
        /// Returns null when the queue is empty, and ProcessProtocolMsg reports that as false.
        /// </summary>
        private ProtocolMsg DequeueProtocolMsg()
        {
            lock (ProtocolMsgs)
            {
                if (ProtocolMsgs.Count > 0)
                {
                    return ProtocolMsgs.Dequeue();
                }
            }
            return null;
        }
        /// <summary>
        /// 服务器数据来到入口处
        /// </summary>
        /// <param name="data">服务器发来的数据结点</param>
        public void OnEvent(byte[] data)
        {
            int offset = 0;
            // offset is moved past the id, but later steps re-read the packet from fixed positions
            // rather than from offset.
            S2CProtocol tagSubTitle = (S2CProtocol)BitConverter.ToInt16(data, offset); offset += 2;
            if (tagSubTitle == S2CProtocol.S2C_TextProtocol)
            {
                OnTextProtocol(data);
				return;
            }
            if (tagSubTitle == S2CProtocol.S2C_ProtoBufMsg)
            {
                // ProtoBuf messages need an instance decoded ahead of time, so this path drops
                // them.
                return;
            }
            // Other ids with no registered handler, including remote script calls, are silently
            // ignored here.
            if (mProtocols.ContainsKey(tagSubTitle))
            {
                ByteArray ba = new ByteArray(data.Length);
                ba.WriteBytes(data);
                // Position 2 skips the id, so handlers start reading at the payload.
                ba.Position = 2;
                mProtocols[tagSubTitle](ba);
            }
        }

        /// <summary>
        /// Expected layout: id (2 bytes), a 16-bit field that is read and discarded, a type byte,
        /// the name length (int32), the UTF-8 name, then entries of one type byte plus a value.
        /// Floats and integers take 4 bytes each; strings take an int32 length plus UTF-8 bytes.
        /// For example, a message named "ab" with a single integer is 2+2+1+4+2 bytes of header
        /// plus 1+4 bytes for the entry, 16 in total. Any truncation drops the whole message
        /// without calling a handler.
        /// </summary>
        public void OnTextProtocol(byte[] data)
        {
            int offset = 2;

            string name;
            int nCount;
            List<TextProtocolData> dataList = new List<TextProtocolData>();

            // This checks the discarded field, the type byte and the name length together, 7 bytes
            // starting after the id.
            if (!HasBytes(data, offset, 2 + 1 + 4))
            {
                Global.Log("文本协议数据长度错误");
                return;
            }

            BitConverter.ToInt16(data, offset);
			offset += 2;

			// The type byte in the header is read only to advance past it.
			TextProtocolDataType tType = (TextProtocolDataType)data[offset++];
            nCount = BitConverter.ToInt32(data, offset); offset += 4;

            if (!HasBytes(data, offset, nCount))
            {
                Global.Log("文本协议数据长度错误");
                return;
            }
            name = Encoding.UTF8.GetString(data, offset, nCount); offset += nCount;

            while (offset < data.Length)
            {
                // A type byte that no case matches consumes just that byte, and parsing continues
                // with the next byte as a new type.
                tType = (TextProtocolDataType)data[offset]; offset += 1;

                switch (tType)
                {
                    case TextProtocolDataType.TPDT_Float:
                        {
                            if (!HasBytes(data, offset, 4))
                            {
                                Global.Log("文本协议数据长度错误:[" + name + "]");
                                return;
                            }
                            TextProtocolData floatData = new TextProtocolData();
                            floatData.mType = tType;
                            floatData.mValue = BitConverter.ToSingle(data, offset); offset += 4;
                        
                            dataList.Add(floatData);
                            break;
                        }
                    case TextProtocolDataType.TPDT_Integer:
                        {
                            if (!HasBytes(data, offset, 4))
                            {
                                Global.Log("文本协议数据长度错误:[" + name + "]");
                                return;
                            }
                            TextProtocolData intData = new TextProtocolData();
                            intData.mType = tType;
                            intData.mValue = BitConverter.ToInt32(data, offset); offset += 4;
                            dataList.Add(intData);
                            break;
                        }
                    case TextProtocolDataType.TPDT_String:
                        {
                            TextProtocolData stringData = new TextProtocolData();
                            stringData.mType = tType;
                            if (!HasBytes(data, offset, 4))
                            {
                                Global.Log("文本协议数据长度错误:[" + name + "]");
                                return;
                            }
                            nCount = BitConverter.ToInt32(data, offset); offset += 4;
                            if (!HasBytes(data, offset, nCount))
                            {
                                Global.Log("文本协议数据长度错误:[" + name + "]");
                                return;
                            }
                            stringData.mValue = Encoding.UTF8.GetString(data, offset, nCount); offset += nCount;

                            dataList.Add(stringData);
                            break;
                        }
                }
            }
        

            
            // The handler receives the message name along with its values in wire order.
            if (mTextProtocols.ContainsKey(name))
            {
                mTextProtocols[name](name, dataList);
            }
            else
            {
                Global.Log("不明文本协议:[" + name + "]");
            }
        }

        private static bool HasBytes(byte[] data, int offset, int count)
        {
            // Comparing count with data.Length - offset avoids the overflow that offset + count
            // could cause, and it rejects negative lengths read from the packet.
            return count >= 0 && offset >= 0 && offset <= data.Length && count <= data.Length - offset;
        }

        // 服务器端执行脚本的通知
        public void OnRemoteScriptCall(byte[] data)
        {
            // The full packet, including the 2-byte id, is passed on.
            RemoteCall.OnCallClientFunction(data);
        }

        /// <summary>
        /// Returns true whenever a message was dequeued, even one no handler accepted, and false
        /// only when the queue is empty.
        /// </summary>
        public bool ProcessProtocolMsg()
        {
            ProtocolMsg msg = DequeueProtocolMsg();
            if (msg == null) return false;
            // Text, remote script and ProtoBuf ids are tested before mProtocols, so a binary
            // handler registered under one of those ids is never reached.
            if (msg.type == S2CProtocol.S2C_TextProtocol)
            {
                OnTextProtocol(msg.data);
            }
			else if (msg.type == S2CProtocol.S2C_RemoteScriptCallData)
			{
				OnRemoteScriptCall (msg.data);
			}
            else if (msg.type == S2CProtocol.S2C_ProtoBufMsg)
            {
                if (mProtoBufHandlers.ContainsKey(msg.name))
                {
                    Global.Log("RPC:" + msg.name);
                    mProtoBufHandlers[msg.name](msg.msg);
                }
                else
                {
                    Global.Log("未注册的协议:" + msg.name);
                }
            }
            else if (mProtocols.ContainsKey(msg.type))
            {
                // The packet is copied into a fresh ByteArray, and Position 2 skips the id.
                ByteArray ba = new ByteArray(msg.data.Length);
                ba.WriteBytes(msg.data);
                ba.Position = 2;
                mProtocols[msg.type](ba);
            }
            return true;
        }
    }
}
