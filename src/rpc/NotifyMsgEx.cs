/*
 * Carries a channel number and a message string, both required, as a protobuf-net message.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "NotifyMsgEx")]
    public class NotifyMsgEx : global::ProtoBuf.IExtensible
    {
        private int _channel;
        [ProtoMember(1, IsRequired = true, Name = "channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int channel
        {
            get { return this._channel; }
            set { this._channel = value; }
        }
        private string _msg;
        /// <summary>
        /// Starts null, unlike the optional text in NotifyMsg. As a required field it has no
        /// DefaultValue and is written whenever set.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return this._msg; }
            set { this._msg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
