/*
 * Carries a single required result under tag 1 as a protobuf-net message.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "S2C_LoginBySessionId")]
    public class S2C_LoginBySessionId : global::ProtoBuf.IExtensible
    {
        
        private ESessionLoginResult _result;
        /// <summary>
        /// Encoded in the integer TwosComplement format. It is required, so even the 0 value is
        /// written and the payload is never empty.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ESessionLoginResult result
        {
            get { return this._result; }
            set { this._result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
