/*
 * Carries a server id and an account string as two required protobuf-net fields, plus an extension
 * object that keeps unrecognized tags.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "C2S_DirectLogin")]
    public class C2S_DirectLogin : global::ProtoBuf.IExtensible
    {
        private int _ServerID;
        /// <summary>
        /// Required, so a ServerID of 0 is still sent.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "ServerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ServerID
        {
            get { return this._ServerID; }
            set { this._ServerID = value; }
        }
        private string _account;
        /// <summary>
        /// Written as length-prefixed UTF-8. The field starts null because it has no initializer,
        /// unlike the optional strings elsewhere in this namespace, which start empty.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get { return this._account; }
            set { this._account = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
