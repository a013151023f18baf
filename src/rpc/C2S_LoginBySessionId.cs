/*
 * Carries a single 64-bit session id as a required protobuf-net field.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "C2S_LoginBySessionId")]
    public class C2S_LoginBySessionId : global::ProtoBuf.IExtensible
    {
        
        private long _sessionId;
        /// <summary>
        /// A long in TwosComplement format is a plain varint, so small positive ids stay short and
        /// any negative id takes ten bytes; 0 is still written because the field is required.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "sessionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long sessionId
        {
            get { return this._sessionId; }
            set { this._sessionId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
