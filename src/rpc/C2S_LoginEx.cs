/*
 * Carries an account string and a mac string, both required, as a protobuf-net message with an
 * extension object for unknown tags.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "C2S_LoginEx")]
    public class C2S_LoginEx : global::ProtoBuf.IExtensible
    {
        private string _account;
        [ProtoMember(1, IsRequired = true, Name = "account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get { return this._account; }
            set { this._account = value; }
        }
        private string _mac;
        /// <summary>
        /// Neither string field has an initializer, so both start null; each is written as
        /// length-prefixed UTF-8.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "mac", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mac
        {
            get { return this._mac; }
            set { this._mac = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
