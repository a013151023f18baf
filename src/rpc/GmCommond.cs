/*
 * Carries one command string as a required protobuf-net field, with an extension object that keeps
 * unknown tags.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "GmCommond")]
    public class GmCommond : global::ProtoBuf.IExtensible
    {
        
        private string _cmd;
        /// <summary>
        /// Starts null and has no default; the text goes on the wire as length-prefixed UTF-8.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "cmd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cmd
        {
            get { return this._cmd; }
            set { this._cmd = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
